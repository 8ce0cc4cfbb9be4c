/*
 * Runs the main menu: a splash screen shown only while the static offSplashScreen flag is true,
 * mode buttons unlocked by PlayerPrefs keys that GuiManager writes on level clears, a quit
 * confirmation, and scene loads for bus and level selection. Level scenes set the static flag to
 * false when returning here, which hides the splash and shows the canvas from the first frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuiManagerGame : MonoBehaviour
{
	public GameObject loadingImage;

	public GameObject quitScreen;

	public GameObject menuScreen;

	public GameObject[] lockedImages;

	public GameObject backButton;

	public GameObject[] ModeButttons;

	public GameObject canvas;

	public GameObject splashScreen;

	public static bool offSplashScreen = true;

	private bool showAdOnExit = true;

	private void Start()
	{
		if (GuiManagerGame.offSplashScreen)
		{
			this.splashScreen.SetActive(true);
		}
		// GetInt returns 0 for a missing key, so a fresh install shows all three modes locked.
		// Each ModeButttons index pairs with the same lockedImages index.
		if (PlayerPrefs.GetInt("Mode2") == 1)
		{
			this.ModeButttons[0].SetActive(true);
		}
		else
		{
			this.lockedImages[0].SetActive(true);
		}
		if (PlayerPrefs.GetInt("Mode3") == 1)
		{
			this.ModeButttons[1].SetActive(true);
		}
		else
		{
			this.lockedImages[1].SetActive(true);
		}
		if (PlayerPrefs.GetInt("Mode4") == 1)
		{
			this.ModeButttons[2].SetActive(true);
		}
		else
		{
			this.lockedImages[2].SetActive(true);
		}
	}

	private void Update()
	{
		if (!GuiManagerGame.offSplashScreen)
		{
			this.splashScreen.SetActive(false);
			this.canvas.SetActive(true);
		}
		// CloseSplash is rescheduled every frame. The first call fires about 15 seconds after the
		// menu opens and closes the splash even when it was shown.
		base.Invoke("CloseSplash", 15f);
	}

	public void OnClickPLayMainMenu()
	{
		this.loadingImage.SetActive(true);
		// The loading image stays up for two seconds before the bus selection scene starts
		// loading.
		base.Invoke("modeSelectiodePlay", 2f);
	}

	public void OnClickExit()
	{
		// showAdOnExit guards the unity_ads write, so exit and back share a single write per menu
		// instance.
		if (this.showAdOnExit)
		{
			PlayerPrefs.SetInt("unity_ads", 1);
			this.showAdOnExit = false;
		}
		this.quitScreen.SetActive(true);
		this.menuScreen.SetActive(false);
	}

	private void modeSelectiodePlay()
	{
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("BusSelection");
	}

	public void modeSelectiodePlayGrass()
	{
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("LevelSelectionGrassMode");
	}

	public void OnClickExitYes()
	{
		Application.Quit();
	}

	public void OnClickExitNo()
	{
		this.quitScreen.SetActive(false);
		this.menuScreen.SetActive(true);
	}

	public void modeSelectiodePlayDesert()
	{
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("LevelSelectionDesertMode");
	}

	public void modeSelectiodePlaySnow()
	{
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("LevelSelectionSnowMode");
	}

	public void modeSelectiodePlayJungle()
	{
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("LevelSelectionJungleMode");
	}

	public void OnCLickBackModeSelection()
	{
		if (this.showAdOnExit)
		{
			PlayerPrefs.SetInt("unity_ads", 1);
			this.showAdOnExit = false;
		}
		this.backButton.SetActive(false);
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("BusSelection");
	}

	private void CloseSplash()
	{
		this.splashScreen.SetActive(false);
		this.canvas.SetActive(true);
	}

	public void OnCLickPromotion()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promotedgame&hl=en");
	}
}
