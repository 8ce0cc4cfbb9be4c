/*
 * Builds the menu scene with a GuiManagerGame whose screens start as the scene would have them,
 * then checks which screens each click shows or hides and which scene loads. The splash flag is
 * static and survives Engine.Reset, so each test sets it itself.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	private readonly GuiManagerGame menu;

	public MenuTests()
	{
		Host.Load(0);
		this.menu = Host.Add<GuiManagerGame>("Menu");
		// Loading, quit, canvas and splash screens start hidden, and the menu screen and back
		// button start shown. The tests check how each click flips them.
		this.menu.loadingImage = Host.Make("Loading", active: false);
		this.menu.quitScreen = Host.Make("Quit Screen", active: false);
		this.menu.menuScreen = Host.Make("Menu Screen");
		this.menu.backButton = Host.Make("Back");
		this.menu.canvas = Host.Make("Canvas", active: false);
		this.menu.splashScreen = Host.Make("Splash", active: false);
		// The three mode buttons and their locks match the unlock keys Mode2, Mode3 and Mode4 in
		// that order.
		this.menu.ModeButttons = new[] { Host.Make("Desert", active: false), Host.Make("Snow", active: false), Host.Make("Jungle", active: false) };
		this.menu.lockedImages = new[] { Host.Make("Desert Locked", active: false), Host.Make("Snow Locked", active: false), Host.Make("Jungle Locked", active: false) };
	}

	[Fact]
	public void SplashClosesAfterFifteenSecondsOnFirstEntryOnly()
	{
		// Set before any frame runs, as on first entry to the menu.
		GuiManagerGame.offSplashScreen = true;
		// 745 frames, 14.9 seconds, keep the splash up; 10 more close it and show the canvas.
		Host.Run(14.9f);
		Assert.True(this.menu.splashScreen.activeSelf);
		Assert.False(this.menu.canvas.activeSelf);
		Host.Run(0.2f);
		Assert.False(this.menu.splashScreen.activeSelf);
		Assert.True(this.menu.canvas.activeSelf);

		// A new MenuTests resets the engine but not the static flag, so it is cleared here for a
		// return to the menu.
		GuiManagerGame back = new MenuTests().menu;
		GuiManagerGame.offSplashScreen = false;
		Host.Run(0.02f);
		Assert.False(back.splashScreen.activeSelf);
		Assert.True(back.canvas.activeSelf);
	}

	[Fact]
	public void EachUnlockKeyShowsItsModeButtonInsteadOfItsLock()
	{
		for (int mode = 0; mode < 3; mode++)
		{
			GuiManagerGame game = new MenuTests().menu;
			// Only the key for this mode is set, and the prefs were emptied by the reset, so
			// exactly one button should show.
			PlayerPrefs.SetInt("Mode" + (mode + 2), 1);
			Host.Run(0.02f);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(i == mode, game.ModeButttons[i].activeSelf);
				Assert.Equal(i != mode, game.lockedImages[i].activeSelf);
			}
		}
	}

	[Fact]
	public void PlayShowsLoadingThenLoadsBusSelectionTwoSecondsLater()
	{
		this.menu.OnClickPLayMainMenu();
		Assert.True(this.menu.loadingImage.activeSelf);
		// The load is delayed, so the scene is still the menu after 95 frames and changes within
		// the next 10.
		Host.Run(1.9f);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Host.Run(0.2f);
		Assert.Equal("BusSelection", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void EachModeButtonLoadsItsLevelSelection()
	{
		foreach ((Action<GuiManagerGame> click, string scene) in new (Action<GuiManagerGame>, string)[]
		{
			(m => m.modeSelectiodePlayGrass(), "LevelSelectionGrassMode"),
			(m => m.modeSelectiodePlayDesert(), "LevelSelectionDesertMode"),
			(m => m.modeSelectiodePlaySnow(), "LevelSelectionSnowMode"),
			(m => m.modeSelectiodePlayJungle(), "LevelSelectionJungleMode")
		})
		{
			GuiManagerGame game = new MenuTests().menu;
			click(game);
			Assert.True(game.loadingImage.activeSelf);
			// Checked right after the click with no frames run, so these loads happen at once.
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
		}

		// Build index 1 is the bus selection scene, where ModeSelectionManager lives.
		Host.Load(1);
		Host.Add<ModeSelectionManager>("Modes").ONClickGrassMode();
		Assert.Equal("LevelSelectionGrassMode", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ExitAsksToQuitAndSetsTheAdFlagOnce()
	{
		this.menu.OnClickExit();
		Assert.True(this.menu.quitScreen.activeSelf);
		Assert.False(this.menu.menuScreen.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("unity_ads"));
		// Clearing the key and pressing exit again checks that the ad flag is set only the first
		// time.
		PlayerPrefs.SetInt("unity_ads", 0);
		this.menu.OnClickExit();
		this.menu.OnCLickBackModeSelection();
		Assert.Equal(0, PlayerPrefs.GetInt("unity_ads"));

		this.menu.OnClickExitNo();
		Assert.False(this.menu.quitScreen.activeSelf);
		Assert.True(this.menu.menuScreen.activeSelf);
		Assert.False(Application.quitRequested);
		// Only the yes button leads to Application.Quit; no leaves quitRequested false.
		this.menu.OnClickExitYes();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void BackFromModeSelectionLoadsBusSelection()
	{
		this.menu.OnCLickBackModeSelection();
		Assert.False(this.menu.backButton.activeSelf);
		Assert.True(this.menu.loadingImage.activeSelf);
		Assert.Equal("BusSelection", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PromotionOpensTheStorePage()
	{
		this.menu.OnCLickPromotion();
		// Application.OpenURL only records the address, so the test compares the recorded string.
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.promotedgame&hl=en", Application.openedURL);
	}

	[Fact]
	public void LevelOneShowsLoadingAndLoadsIt()
	{
		// Build index 2 is the grass mode's level selection. "Level-1" is index 3.
		Host.Load(2);
		LevelManager levels = Host.Add<LevelManager>("Levels");
		levels.loadingImage = Host.Make("Loading", active: false);
		levels.OnClickLevel1();
		Assert.True(levels.loadingImage.activeSelf);
		Assert.Equal("Level-1", SceneManager.GetActiveScene().name);
	}
}
