// The host's part, which Unity would do: set the build list, load the first Grass level, make its
// objects with the game's own components wired as the scene's inspector would, and play it in
// frames of 0.02 s through the stand-in engine in stubs/. Art is blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

internal static class Program
{
	/// <summary>
	/// Length of one frame in seconds; every frame Drive runs uses it, so the bus's 10 units per
	/// second becomes 0.2 units per frame.
	/// </summary>
	private const float Frame = 0.02f;

	/// <summary>
	/// Distance along z of the station. Drive stops moving the bus once it reaches this, and the
	/// drop spot and station object are placed here.
	/// </summary>
	private const float StationZ = 66f;

	/// <summary>
	/// The joined draw list of the previous frame, kept so Drive prints a draw list only when it
	/// changes.
	/// </summary>
	private static string lastDrawn = string.Empty;

	private static void Main()
	{
		// Index 7 here is "GrassLevel1", the level loaded next.
		SceneManager.buildList = new[] { "Menu", "BusSelection", "LevelSelectionGrassMode", "Level-1", "LevelSelectionDesertMode", "LevelSelectionSnowMode", "LevelSelectionJungleMode", "GrassLevel1", "GrassLevel2", "GrassLevel3", "GrassLevel4", "GrassLevel5" };
		// Loading unloads every existing object, so this must come before any Make call, or the
		// objects made would be marked removed and never run.
		SceneManager.LoadSceneAsync(7);

		GameObject bus = Program.Make("Bus", 0f, 0f);
		// The Player tag is how Pick and DroptheGuy find the bus in their Start methods.
		bus.tag = "Player";
		Rigidbody body = bus.AddComponent<Rigidbody>();
		bus.AddComponent<MirrorControl>().controller = bus.AddComponent<RCC_CarControllerV3>();
		Program.Make("Rear Mirror", 0f, 0f);
		Program.Make("Arrow", 0f, 0f).tag = "Arrow";
		GameObject controls = Program.Make("Controls", 0f, 0f);

		// The GUI draws each button or box under its style's name, so these names are the words
		// that show up in Engine.drawn.
		GUISkin skin = new GUISkin { customStyles = new[] { "Next", "Restart", "Menu", "Pause", "Resume", "Clock" }.Select(n => new GUIStyle { name = n }).ToArray() };
		Fail fail = bus.AddComponent<Fail>();
		fail.gameUISkin = skin;
		fail.timer = 120f;
		fail.healthBar = Program.Make("Health Bar", 0f, 0f).AddComponent<Slider>();
		GuiManager gui = Program.Make("GUI", 0f, 0f).AddComponent<GuiManager>();
		gui.gameUISkin = skin;
		gui.backGround = new Texture { name = "PauseScreen" };
		gui.backGroundClear = new Texture { name = "ClearScreen" };
		gui.backGroundFail = new Texture { name = "FailScreen" };
		fail.gui = gui;

		// Pick shows its park button while the bus is within 2 units of this stop on both x and z.
		// Starting from z 0 at 0.2 per frame, the bus gets there just past z 18, around frame 91.
		GameObject stop = Program.Make("Stop", 0f, 20f);
		Pick pick = stop.AddComponent<Pick>();
		pick.dropPoint = stop;
		pick.ParkButton = Program.Make("Park Button", 0f, 0f);
		// Hidden at first; the driving loop below waits for Pick to show it.
		pick.ParkButton.SetActive(false);
		GameObject busDoor = Program.Make("Bus Door", 1.5f, 20f);
		PatrolBehavior[] passengers = new PatrolBehavior[3];
		for (int i = 0; i < 3; i++)
		{
			// Passengers start at x 6 and z 19, 20 and 21, about 4.5 to 4.6 units from the bus
			// door. At speed 3 each needs roughly 1.5 seconds to reach it.
			passengers[i] = Program.Make("Passenger " + (i + 1), 6f, 19f + i).AddComponent<PatrolBehavior>();
			passengers[i].target = busDoor;
			passengers[i].speed = 3f;
		}
		// The same wiring PickUpTests builds. There, pressing park freezes the bus and hides the
		// controls, and the passengers then board.
		HpController hp = stop.AddComponent<HpController>();
		hp.pk = pick;
		hp.ptb = passengers[0];
		hp.ptb1 = passengers[1];
		hp.ptb2 = passengers[2];
		hp.Image = Program.Make("Pick Gauge", 0f, 0f).AddComponent<Image>();
		hp.dropSpot = Program.Make("Drop Spot", 0f, Program.StationZ);
		hp.rcc_Canavas = controls;

		GameObject station = Program.Make("Grass", 0f, Program.StationZ);
		DoorOpen doors = station.AddComponent<DoorOpen>();
		doors.dropPoint = station;
		doors.player = bus;
		doors.speed = 2f;
		// The doors sit at x 3 and -3, one unit short of the station.
		doors.leftDoor = Program.Make("Left Door", 3f, 65f);
		// Turned half round, so a Translate along its own axes moves the left door the opposite
		// way in the world from the right door.
		doors.leftDoor.transform.yaw = 180f;
		doors.RightDoor = Program.Make("Right Door", -3f, 65f);
		FillTexture drop = station.AddComponent<FillTexture>();
		drop.Image = Program.Make("Drop Gauge", 0f, 0f).AddComponent<Image>();
		drop.dp = station.AddComponent<DroptheGuy>();
		drop.gui = gui;
		drop.pk = pick;
		drop.rcc_Canvas = controls;
		Program.Make("Dropped Passenger 1", 2f, 70f).tag = "People";
		Program.Make("Dropped Passenger 2", 3f, 70f).tag = "People1";
		Program.Make("Dropped Passenger 3", 4f, 70f).tag = "People2";
		Program.Make("Inside Camera", 0f, Program.StationZ).tag = "CamPerson1";

		Console.WriteLine("Level " + SceneManager.GetActiveScene().name + ": driving to the stop");
		// The bus stays free to move until the button appears, so each frame moves it 0.2 further.
		while (!pick.ParkButton.activeSelf)
		{
			Program.Drive(bus, body);
		}
		Console.WriteLine("Park button shows at z " + bus.transform.position.z.ToString("0.0") + "; pressed");
		// Pressing park freezes the body, so the loop below runs until the constraints are cleared
		// again.
		hp.OnCLickPark();
		int aboard = 0;
		// Drive does not move the bus while its body is constrained, so these frames only advance
		// boarding.
		while (body.constraints != RigidbodyConstraints.None)
		{
			Program.Drive(bus, body);
			// Reports passengers in array order, and only past a leading run of inactive ones.
			// Passenger 2 starts closest and boards first, but it is printed only once passenger 1
			// has boarded too.
			for (; aboard < 3 && !passengers[aboard].gameObject.activeSelf; aboard++)
			{
				Console.WriteLine(passengers[aboard].name + " boards");
			}
		}
		Console.WriteLine("Controls back; driving to the station");
		// Runs until the bus has reached the station and DoorOpen's leftDoorLimit is false. The
		// counter exists only to space out the door log.
		for (int frame = 0; bus.transform.position.z < Program.StationZ || doors.leftDoorLimit; frame++)
		{
			Program.Drive(bus, body);
			// Every 25th frame, one line each half second while the left door is opening.
			if (doors.doorOpenLeft && frame % 25 == 0)
			{
				Console.WriteLine("Doors: " + Program.DoorsAt(doors));
			}
		}
		Console.WriteLine("Doors open: " + Program.DoorsAt(doors) + "; drop pressed");
		drop.OnClickDropPark();
		// The clear screen's texture was named "ClearScreen" above, so its name in the draw list
		// marks the level as cleared.
		while (!Engine.drawn.Contains("ClearScreen"))
		{
			Program.Drive(bus, body);
		}
		// LevelTests expects 1000 and 1 for these keys after clearing the level at build index 7.
		Console.WriteLine("Score " + PlayerPrefs.GetInt("Score") + ", GrassModelevel2 " + PlayerPrefs.GetInt("GrassModelevel2"));
	}

	/// <summary>
	/// Places objects on the ground plane; y is always 0.
	/// </summary>
	private static GameObject Make(string name, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0f, z);
		return o;
	}

	private static string DoorsAt(DoorOpen doors)
	{
		return "left z " + doors.leftDoor.transform.position.z.ToString("0.00") + ", right z " + doors.RightDoor.transform.position.z.ToString("0.00");
	}

	// One frame: the bus moves forward while its body is free, as the driver would, then the frame runs.
	private static void Drive(GameObject bus, Rigidbody body)
	{
		// The bus moves only when its body is unconstrained, not kinematic, and short of the
		// station. Parking freezes it, and the pause menu makes it kinematic.
		if (body.constraints == RigidbodyConstraints.None && !body.isKinematic && bus.transform.position.z < Program.StationZ)
		{
			bus.transform.Translate(Vector3.forward * 10f * Program.Frame);
		}
		Engine.RunFrame(Program.Frame);
		// Comparing the joined list with the last one prints a line only when the drawing changes,
		// not once per frame.
		string drawn = string.Join(", ", Engine.drawn);
		if (drawn != Program.lastDrawn)
		{
			Console.WriteLine("Drawn: " + drawn);
			Program.lastDrawn = drawn;
		}
	}
}
