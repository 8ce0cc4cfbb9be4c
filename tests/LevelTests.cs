/*
 * Plays a level scene built by Level and checks, through the draw list, prefs and scene changes,
 * what the game's GuiManager and Fail components do. The pause, clear and fail screens are found
 * by their texture names, and the buttons by screen fractions. The countdown is followed frame by
 * frame, and hits and triggers are delivered with SendMessage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	private static bool ClockDrawn
	{
		// Reads only the last frame's draw list; "Clock" is the clock box's style name.
		get { return Engine.drawn.Any(d => d.StartsWith("Clock")); }
	}

	[Fact]
	public void PauseMenuStopsPlayAndItsButtonsResumeRestartOrLeave()
	{
		Level level = new Level();
		// The first frame runs every Start; the click then runs a second frame, whose OnGUI takes
		// it.
		Host.Run(0.02f);
		Host.Click(0.05f, 0.05f);
		Assert.False(level.fail.timerBool);
		Assert.True(level.body.isKinematic);
		Assert.Equal(1, PlayerPrefs.GetInt("level_ads"));
		Assert.Contains("Paused", Engine.drawn);

		// At 1280×720 this is the point (1024, 216), the resume button.
		Host.Click(0.8f, 0.3f);
		Host.Run(0.02f);
		Assert.True(level.fail.timerBool);
		Assert.False(level.body.isKinematic);
		Assert.DoesNotContain("Paused", Engine.drawn);
		Assert.Contains("Pause", Engine.drawn);

		Host.Click(0.05f, 0.05f);
		Host.Click(0.7f, 0.5f);
		// Host's build list names index 7 "Level7", so restart reloads the same level. The reload
		// removes the old objects, which is why Find returns null.
		Assert.Equal("Level7", SceneManager.GetActiveScene().name);
		Assert.Null(GameObject.Find("Bus"));

		new Level();
		GuiManagerGame.offSplashScreen = true;
		Host.Run(0.02f);
		Host.Click(0.05f, 0.05f);
		Host.Click(0.85f, 0.5f);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.False(GuiManagerGame.offSplashScreen);
	}

	[Fact]
	public void ClearScoresOnceUnlocksByBuildIndexAndItsButtonsLoad()
	{
		// Each build index is paired with the unlock key the test expects clearing it to set;
		// index 3 is "Level-1".
		foreach ((int index, string key) in new[] { (7, "GrassModelevel2"), (11, "Mode2"), (3, "Level2") })
		{
			Level level = new Level(index);
			level.gui.clear = true;
			// Ten frames with clear set still leave Score at 1000, so the score is not added again
			// each frame.
			Host.Run(0.2f);
			Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
			Assert.Equal(1, PlayerPrefs.GetInt(key));
			Assert.Contains("Clear", Engine.drawn);
			Assert.False(level.fail.timerBool);
		}

		// Next, restart and menu buttons, at fractions of the screen.
		foreach ((float x, float y, string scene) in new[] { (0.8f, 0.3f, "Level8"), (0.7f, 0.5f, "Level7"), (0.85f, 0.5f, "Menu") })
		{
			new Level().gui.clear = true;
			Host.Run(0.02f);
			Host.Click(x, y);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			Assert.Null(GameObject.Find("Bus"));
		}
	}

	[Fact]
	public void FailShowsItsScreenAndItsButtonsLoadButNotWhenAlsoClear()
	{
		Level level = new Level();
		level.gui.fail = true;
		Host.Run(0.02f);
		Assert.Contains("Failed", Engine.drawn);
		Assert.Equal(1, PlayerPrefs.GetInt("unity_ads"));
		Assert.False(level.fail.timerBool);

		foreach ((float x, string scene) in new[] { (0.65f, "Level7"), (0.85f, "Menu") })
		{
			new Level().gui.fail = true;
			Host.Run(0.02f);
			Host.Click(x, 0.35f);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			Assert.Null(GameObject.Find("Bus"));
		}

		// With both flags set, the test expects neither the clear nor the fail screen to be drawn.
		level = new Level();
		level.gui.clear = true;
		level.gui.fail = true;
		Host.Run(0.02f);
		Assert.DoesNotContain("Clear", Engine.drawn);
		Assert.DoesNotContain("Failed", Engine.drawn);
	}

	[Fact]
	public void CountdownFailsWhenItRunsOutUnlessClearAndShowsTheClockWhileLive()
	{
		Level level = new Level();
		level.fail.timer = 0.1f;
		// Four frames take 0.08 off a 0.1 timer without failing; two more take it past zero.
		Host.Run(0.08f);
		Assert.False(level.gui.fail);
		Host.Run(0.04f);
		Assert.True(level.gui.fail);
		Host.Run(0.02f);
		Assert.False(LevelTests.ClockDrawn);

		level = new Level();
		level.fail.timer = 0.01f;
		level.gui.clear = true;
		Host.Run(0.02f);
		Assert.False(level.gui.fail);
		Assert.False(LevelTests.ClockDrawn);

		level = new Level();
		// After one frame 125.70 is left, which shows as whole minutes and seconds, 2 and 5, with
		// the fraction dropped.
		level.fail.timer = 125.72f;
		Host.Run(0.02f);
		Assert.Contains("Clock 02 : 05", Engine.drawn);
		Host.Click(0.05f, 0.05f);
		Host.Run(0.02f);
		Assert.False(LevelTests.ClockDrawn);
	}

	[Fact]
	public void EachHitTakesAThirdOfHealthAndTheFourthFails()
	{
		Level level = new Level();
		Host.Run(0.02f);
		Collision hit = new Collision { gameObject = Host.Make("Wall") };
		for (int i = 1; i <= 3; i++)
		{
			level.bus.SendMessage("OnCollisionEnter", hit);
			Host.Run(0.02f);
			// Each hit takes 0.33, so after three hits 0.01 is left, compared to four decimals;
			// the fourth hit fails.
			Assert.Equal(1f - 0.33f * i, level.fail.healthBar.value, 4);
			Assert.Equal(i, Handheld.vibrations);
			Assert.False(level.gui.fail);
		}
		level.bus.SendMessage("OnCollisionEnter", hit);
		Host.Run(0.02f);
		Assert.True(level.gui.fail);
	}

	[Fact]
	public void WaterFailsTwoSecondsLaterAndOtherTriggersDoNothing()
	{
		foreach (string tag in new[] { "Water", "Road" })
		{
			Level level = new Level();
			Host.Run(0.02f);
			Collider other = Host.Add<Collider>("Ground");
			other.gameObject.tag = tag;
			level.bus.SendMessage("OnTriggerEnter", other);
			// 95 frames are not enough for the 2 second delay, and 10 more are.
			Host.Run(1.9f);
			Assert.False(level.gui.fail);
			Host.Run(0.2f);
			Assert.Equal(tag == "Water", level.gui.fail);
		}
	}
}
