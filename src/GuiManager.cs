/*
 * Draws the in-level IMGUI overlay: a pause button and menu, plus full-screen clear and fail
 * screens chosen by the clear and fail flags that other scripts set. Pausing stops the Fail
 * countdown and makes the player's Rigidbody kinematic, and resuming reverses both. On clear it
 * adds 1000 to the saved Score once, writes the unlock key tied to the current build index, and
 * offers next, retry and menu buttons. The fail screen offers retry and menu. Leaving for the menu
 * clears GuiManagerGame.offSplashScreen, so the menu skips its splash.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuiManager : MonoBehaviour
{
	public bool clear;

	public bool fail;

	public GUISkin gameUISkin;

	public Texture backGround;

	public Texture backGroundClear;

	public Texture backGroundFail;

	public bool pasuseMenuShow;

	public GameObject rccCamera;

	public Fail fl;

	public GameObject player;

	public bool pauseshow = true;

	private bool pausead;

	/// <summary>
	/// This is a shared once-guard. Whichever of the clear or fail screens appears first writes its
	/// PlayerPrefs key, and the other branch then skips its write.
	/// </summary>
	private bool clearad = true;

	/// <summary>
	/// OnGUI runs several times per frame, so this flag limits the 1000-point award to a single
	/// time per level load.
	/// </summary>
	public bool updateScore = true;

	private void Start()
	{
		this.pauseshow = true;
		this.fl = UnityEngine.Object.FindObjectOfType<Fail>();
		this.player = GameObject.FindWithTag("Player");
	}

	private void OnGUI()
	{
		// The button is drawn only while pauseshow is true, so it vanishes while the pause menu is
		// open and returns on resume.
		if (this.pauseshow && GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.03f, Screen.width * 0.08f, Screen.height * 0.12f), string.Empty, this.gameUISkin.customStyles[3]))
		{
			this.pausead = true;
			this.fl.timerBool = false;
			this.player.GetComponent<Rigidbody>().isKinematic = true;
			this.pasuseMenuShow = true;
			this.pauseshow = false;
		}
		// This flag is set on the pause click and cleared at once, so level_ads is written once
		// per pause.
		if (this.pausead)
		{
			PlayerPrefs.SetInt("level_ads", 1);
			this.pausead = false;
		}
		if (this.pasuseMenuShow)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.001f, Screen.height * 0.0001f, Screen.width * 1f, Screen.height * 1f), this.backGround);
			// Resume undoes each step of the pause click, letting the physics body move and the
			// countdown run again.
			if (GUI.Button(new Rect(Screen.width * 0.74f, Screen.height * 0.27f, Screen.width * 0.15f, Screen.height * 0.22f), string.Empty, this.gameUISkin.customStyles[4]))
			{
				this.pasuseMenuShow = false;
				this.player.GetComponent<Rigidbody>().isKinematic = false;
				this.fl.timerBool = true;
				this.pauseshow = true;
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.465f, Screen.width * 0.12f, Screen.height * 0.2f), string.Empty, this.gameUISkin.customStyles[1]))
			{
				SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
			}
			if (GUI.Button(new Rect(Screen.width * 0.82f, Screen.height * 0.465f, Screen.width * 0.12f, Screen.height * 0.2f), string.Empty, this.gameUISkin.customStyles[2]))
			{
				SceneManager.LoadSceneAsync("Menu");
				// The static flag outlives the scene load, so GuiManagerGame.Start sees false and
				// does not show its splash.
				GuiManagerGame.offSplashScreen = false;
			}
		}
		if (this.clear && !this.fail)
		{
			if (this.updateScore)
			{
				PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1000);
				Debug.Log(PlayerPrefs.GetInt("Score"));
				this.updateScore = false;
			}
			// Each listed build index maps to one PlayerPrefs key set to 1. For example, clearing
			// build index 11 sets Mode2, which GuiManagerGame reads to unlock its first mode
			// button. Indices not listed write nothing here.
			if (SceneManager.GetActiveScene().buildIndex == 7)
			{
				PlayerPrefs.SetInt("GrassModelevel2", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 8)
			{
				PlayerPrefs.SetInt("GrassModelevel3", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 9)
			{
				PlayerPrefs.SetInt("GrassModelevel4", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 10)
			{
				PlayerPrefs.SetInt("GrassModelevel5", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 11)
			{
				PlayerPrefs.SetInt("Mode2", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 12)
			{
				PlayerPrefs.SetInt("DesertModelevel2", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 13)
			{
				PlayerPrefs.SetInt("DesertModelevel3", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 14)
			{
				PlayerPrefs.SetInt("DesertModelevel4", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 15)
			{
				PlayerPrefs.SetInt("DesertModelevel5", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 16)
			{
				PlayerPrefs.SetInt("Mode3", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 17)
			{
				PlayerPrefs.SetInt("SnowModelevel2", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 18)
			{
				PlayerPrefs.SetInt("SnowModelevel3", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 19)
			{
				PlayerPrefs.SetInt("SnowModelevel4", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 20)
			{
				PlayerPrefs.SetInt("SnowModelevel5", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 21)
			{
				PlayerPrefs.SetInt("Mode4", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 22)
			{
				PlayerPrefs.SetInt("JungleModelevel2", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 23)
			{
				PlayerPrefs.SetInt("JungleModelevel3", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 24)
			{
				PlayerPrefs.SetInt("JungleModelevel4", 1);
			}
			if (SceneManager.GetActiveScene().buildIndex == 25)
			{
				PlayerPrefs.SetInt("JungleModelevel5", 1);
			}
			if (this.clearad)
			{
				PlayerPrefs.SetInt("level_ads", 1);
				this.clearad = false;
			}
			if (SceneManager.GetActiveScene().buildIndex == 3)
			{
				PlayerPrefs.SetInt("Level2", 1);
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.001f, Screen.height * 0.0001f, Screen.width * 1f, Screen.height * 1f), this.backGroundClear);
			// The countdown is stopped on every GUI pass while the clear screen is up, so the
			// timer and the on-screen time stay frozen behind it.
			this.fl.timerBool = false;
			if (GUI.Button(new Rect(Screen.width * 0.74f, Screen.height * 0.27f, Screen.width * 0.15f, Screen.height * 0.22f), string.Empty, this.gameUISkin.customStyles[0]))
			{
				// This loads the next scene in build order, so the level scenes must sit
				// consecutively in the build settings.
				SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.465f, Screen.width * 0.12f, Screen.height * 0.2f), string.Empty, this.gameUISkin.customStyles[1]))
			{
				SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
			}
			if (GUI.Button(new Rect(Screen.width * 0.82f, Screen.height * 0.465f, Screen.width * 0.12f, Screen.height * 0.2f), string.Empty, this.gameUISkin.customStyles[2]))
			{
				SceneManager.LoadSceneAsync("Menu");
				GuiManagerGame.offSplashScreen = false;
			}
		}
		// If both flags are set, neither screen shows. This branch requires clear to be false,
		// just as the clear branch requires fail to be false.
		if (this.fail && !this.clear)
		{
			if (this.clearad)
			{
				PlayerPrefs.SetInt("unity_ads", 1);
				this.clearad = false;
			}
			this.fl.timerBool = false;
			GUI.DrawTexture(new Rect(Screen.width * 0.001f, Screen.height * 0.0001f, Screen.width * 1f, Screen.height * 1f), this.backGroundFail);
			if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.3f, Screen.width * 0.12f, Screen.height * 0.2f), string.Empty, this.gameUISkin.customStyles[1]))
			{
				SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
			}
			if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.3f, Screen.width * 0.12f, Screen.height * 0.2f), string.Empty, this.gameUISkin.customStyles[2]))
			{
				SceneManager.LoadSceneAsync("Menu");
				GuiManagerGame.offSplashScreen = false;
			}
		}
	}
}
