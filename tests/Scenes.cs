/*
 * Builds the test scenes without scene files. Load resets the engine and sets a build list where
 * every index from 7 on is named "Level" plus that index. Run and Click drive 0.02 s frames, and
 * Level and Stop make and wire a level's objects. Tests run one at a time because the engine's
 * state is static.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for the tests: the build list, frames of 0.02 s, clicks, and the scenes' objects
// made and wired as the scene files would.
internal static class Host
{
	public static void Load(int scene)
	{
		Engine.Reset();
		// Seven named scenes, then Level7 to Level26, so a level's build index and its scene name
		// agree.
		SceneManager.buildList = new[] { "Menu", "BusSelection", "LevelSelectionGrassMode", "Level-1", "LevelSelectionDesertMode", "LevelSelectionSnowMode", "LevelSelectionJungleMode" }.Concat(Enumerable.Range(7, 20).Select(i => "Level" + i)).ToArray();
		SceneManager.LoadSceneAsync(scene);
	}

	public static void Run(float seconds)
	{
		// The frame count is rounded, so 0.1 gives 5 frames and 1.9 gives 95, even where the float
		// division falls just short.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
		{
			Engine.RunFrame(0.02f);
		}
	}

	// Clicks a point given as fractions of the screen, then runs the frame whose OnGUI takes it.
	public static void Click(float x, float y)
	{
		// Fractions of 1280×720; 0.05 by 0.05 is the point (64, 36).
		Engine.Click(Screen.width * x, Screen.height * y);
		Engine.RunFrame(0.02f);
	}

	public static GameObject Make(string name, float x = 0f, float z = 0f, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0f, z);
		// Inactive objects are skipped by Find, FindWithTag and the frame loop until shown.
		o.SetActive(active);
		return o;
	}

	public static T Add<T>(string name, float x = 0f, float z = 0f) where T : Component, new()
	{
		return Host.Make(name, x, z).AddComponent<T>();
	}
}

internal class Level
{
	public readonly GameObject bus;

	public readonly Rigidbody body;

	public readonly GameObject arrow;

	public readonly GameObject controls;

	public readonly GuiManager gui;

	public readonly Fail fail;

	/// <summary>
	/// Index 7 is "Level7" in Host's build list.
	/// </summary>
	public Level(int buildIndex = 7)
	{
		Host.Load(buildIndex);
		this.bus = Host.Make("Bus");
		this.bus.tag = "Player";
		this.body = this.bus.AddComponent<Rigidbody>();
		this.arrow = Host.Make("Arrow");
		this.arrow.tag = "Arrow";
		this.controls = Host.Make("Controls");
		GUISkin skin = new GUISkin { customStyles = new[] { "Next", "Restart", "Menu", "Pause", "Resume", "Clock" }.Select(n => new GUIStyle { name = n }).ToArray() };
		this.fail = this.bus.AddComponent<Fail>();
		this.fail.gameUISkin = skin;
		// Long enough that the countdown does not end during a test unless the test lowers it.
		this.fail.timer = 300f;
		this.fail.healthBar = Host.Add<Slider>("Health");
		this.gui = Host.Add<GuiManager>("GUI");
		this.gui.gameUISkin = skin;
		// The screens' texture names are what the tests look for in the draw list.
		this.gui.backGround = new Texture { name = "Paused" };
		this.gui.backGroundClear = new Texture { name = "Clear" };
		this.gui.backGroundFail = new Texture { name = "Failed" };
		this.fail.gui = this.gui;
	}

	// A pick-up stop at z, with three passengers who walk to the bus door beside it.
	public Pick Stop(float z, out HpController hp, out PatrolBehavior[] people)
	{
		Pick pick = Host.Add<Pick>("Stop", 0f, z);
		pick.dropPoint = pick.gameObject;
		// Starts hidden, so the test can check Pick showing it.
		pick.ParkButton = Host.Make("Park", 0f, 0f, false);
		GameObject door = Host.Make("Bus Door", 1.5f, z);
		people = new PatrolBehavior[3];
		for (int i = 0; i < 3; i++)
		{
			// At x 6 and z, z+1 and z+2, the same layout the example program uses.
			people[i] = Host.Add<PatrolBehavior>("Passenger", 6f, z + i);
			people[i].target = door;
			people[i].speed = 3f;
		}
		hp = pick.gameObject.AddComponent<HpController>();
		hp.pk = pick;
		hp.ptb = people[0];
		hp.ptb1 = people[1];
		hp.ptb2 = people[2];
		hp.Image = Host.Add<Image>("Gauge");
		hp.dropSpot = Host.Make("Drop Spot");
		hp.rcc_Canavas = this.controls;
		return pick;
	}
}
