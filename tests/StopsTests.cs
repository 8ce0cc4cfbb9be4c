/*
 * Tests for the bus-stop, drop-off, station-door and rear-mirror behaviours. Each test builds a
 * fresh Level, places the bus, sets up components by hand and steps the scene with Host.Run. It
 * then asserts visibility, rigidbody constraints, timer and walking flags between steps, which
 * pins down the order and rough timing of each sequence.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StopsTests
{
	/// <summary>
	/// Returns the door's coordinate along its sliding axis: x when onX is true, otherwise z.
	/// </summary>
	private static float Along(GameObject door, bool onX)
	{
		return onX ? door.transform.position.x : door.transform.position.z;
	}

	[Fact]
	public void TwoPickPointsBoardEachGroupInTurn()
	{
		Level level = new Level();
		GameObject door = Host.Make("Bus Door", 1.5f, 30f);
		MultiplePick pick = Host.Add<MultiplePick>("Pick Points");
		pick.pickPoint = new[] { Host.Make("Pick Point 1", 0f, 20f), Host.Make("Pick Point 2", 0f, 40f) };
		pick.fillImage = new[] { Host.Add<Image>("Gauge 1").gameObject, Host.Add<Image>("Gauge 2").gameObject };
		pick.rcc_Canvas = level.controls;
		// Each pick point gets its own Pick, whose drop point is the pick point itself; the tests
		// expect each park button to stay hidden until the bus is near its stop.
		Pick[] stops = pick.pickPoint.Select(p => p.AddComponent<Pick>()).ToArray();
		foreach (Pick stop in stops)
		{
			stop.dropPoint = stop.gameObject;
			stop.ParkButton = Host.Make("Park", 0f, 0f, false);
		}
		// The second stop starts disabled, and the test expects it to be enabled once the first
		// group has boarded.
		stops[1].enabled = false;
		pick.pk = stops[0];
		pick.pkPeople2 = stops[1];
		pick.People = Enumerable.Range(0, 3).Select(i => Host.Make("Passenger", 6f, 28f + i)).ToArray();
		pick.People2 = Enumerable.Range(0, 3).Select(i => Host.Make("Passenger", 6f, 32f + i)).ToArray();
		foreach (GameObject person in pick.People.Concat(pick.People2))
		{
			PatrolBehavior patrol = person.AddComponent<PatrolBehavior>();
			patrol.target = door;
			patrol.speed = 1f;
		}

		// This is one unit off pick point 1 (0, 20) on both x and z, close enough for one 0.04 s
		// step to show the park button.
		level.bus.transform.position = new Vector3(1f, 0f, 21f);
		Host.Run(0.04f);
		Assert.True(stops[0].ParkButton.activeSelf);
		pick.OnClickPick();
		Assert.Equal(RigidbodyConstraints.FreezeAll, level.body.constraints);
		Assert.False(level.fail.timerBool);
		Assert.False(level.controls.activeSelf);
		// After the click, the test expects the arrow to be hidden by 0.3 s, with the passengers
		// only starting to walk between 0.3 s and 0.4 s.
		Host.Run(0.3f);
		Assert.False(level.arrow.activeSelf);
		Assert.False(pick.People[0].GetComponent<PatrolBehavior>().walking);
		Host.Run(0.1f);
		Assert.True(pick.People.All(p => p.GetComponent<PatrolBehavior>().walking));
		// Controls stay hidden until somewhere between 4.2 s and 4.4 s after the click; then the
		// arrow, controls, timer and free body all return together.
		Host.Run(3.8f);
		Assert.False(level.controls.activeSelf);
		Host.Run(0.2f);
		Assert.True(level.arrow.activeSelf);
		Assert.True(level.controls.activeSelf);
		Assert.True(level.fail.timerBool);
		Assert.Equal(RigidbodyConstraints.None, level.body.constraints);

		Assert.True(stops[1].enabled);
		Assert.False(stops[1].ParkButton.activeSelf);
		// Placed one unit off pick point 2 (0, 40) to trigger the second stop.
		level.bus.transform.position = new Vector3(-1f, 0f, 39f);
		Host.Run(0.04f);
		Assert.True(stops[1].ParkButton.activeSelf);
		pick.OnClickPickPeople2();
		Assert.False(stops[1].ParkButton.activeSelf);
		Host.Run(0.3f);
		// At 0.3 s the second gauge sits between 0.8 and 0.9. By 0.4 s it is hidden and the second
		// group is walking.
		Assert.InRange(pick.fillImage[1].GetComponent<Image>().fillAmount, 0.8f, 0.9f);
		Assert.False(pick.People2[0].GetComponent<PatrolBehavior>().walkingPeople2);
		Host.Run(0.1f);
		Assert.False(pick.fillImage[1].activeSelf);
		Assert.True(pick.People2.All(p => p.GetComponent<PatrolBehavior>().walkingPeople2));
	}

	[Fact]
	public void DropOffShowsThePassengersOnceThenClearsTheLevel()
	{
		Level level = new Level();
		Pick stop = level.Stop(20f, out _, out _);
		GameObject station = Host.Make("Grass", 0f, 66f);
		FillTexture drop = station.AddComponent<FillTexture>();
		drop.Image = Host.Add<Image>("Drop Gauge");
		drop.dp = station.AddComponent<DroptheGuy>();
		drop.gui = level.gui;
		drop.pk = stop;
		drop.rcc_Canvas = level.controls;
		// Each object's tag is set to its name.
		GameObject[] shown = new[] { "People", "People1", "People2", "CamPerson1" }.Select(t => Host.Make(t)).ToArray();
		foreach (GameObject o in shown)
		{
			o.tag = o.name;
		}
		level.bus.transform.position = new Vector3(0f, 0f, 66f);
		Host.Run(0.02f);
		// With the bus already at the station, the tagged objects stay hidden until the drop-off
		// button is clicked.
		Assert.True(shown.All(o => !o.activeSelf));

		drop.OnClickDropPark();
		Assert.Equal(RigidbodyConstraints.FreezeAll, level.body.constraints);
		Assert.False(level.controls.activeSelf);
		Assert.False(level.fail.timerBool);
		Host.Run(0.3f);
		Assert.True(shown.All(o => !o.activeSelf));
		Host.Run(0.1f);
		Assert.Equal(1f, drop.Image.fillAmount);
		Assert.True(shown.All(o => o.activeSelf));

		// This object is deactivated by hand and must stay off, so the objects are shown only
		// once, not on every frame.
		shown[0].SetActive(false);
		Host.Run(2.7f);
		Assert.False(shown[0].activeSelf);
		Assert.True(shown[3].activeSelf);
		Assert.False(level.gui.clear);
		// Between 3.1 s and 3.5 s after the click, CamPerson1 is hidden and the level is marked
		// clear.
		Host.Run(0.4f);
		Assert.False(shown[3].activeSelf);
		Assert.True(level.gui.clear);
	}

	[Fact]
	public void StationDoorsOpenInEachModeUntilTheLeftDoorPassesItsStop()
	{
		// Rows give the mode name, the door yaws, whether the doors slide on x, their start
		// coordinate and the stop coordinate for the left door.
		foreach ((string name, float leftYaw, float rightYaw, bool onX, float start, float stop) in new[]
		{
			("Grass", 180f, 0f, false, 65f, 71f),
			("Grass5", 0f, 0f, false, 65f, 71f),
			("Desert", 0f, 0f, false, 63f, 57.18f),
			("Desert15", 90f, 90f, true, 1069f, 1063.48f),
			("Snow", 0f, 0f, false, 843f, 837f),
			("Snow25", -90f, -90f, true, 985f, 979f),
			("Jungle", 90f, 90f, true, 611f, 617f)
		})
		{
			DoorOpen doors = StopsTests.Station(name, new Vector3(4.9f, 0f, -4.9f), onX, start);
			doors.leftDoor.transform.yaw = leftYaw;
			doors.RightDoor.transform.yaw = rightYaw;
			// Gives +1 when the stop lies ahead of the start and -1 when behind. For example,
			// Grass 65→71 gives +1 and Desert 63→57.18 gives -1.
			float way = Math.Sign(stop - start);
			// Loops while leftDoorLimit holds, capped at 100 frames. Each 0.02 s frame must move
			// the left door 0.2 along way and the right door 0.2 the other way, which is speed 10
			// × 0.02.
			for (int frame = 0; doors.leftDoorLimit && frame < 100; frame++)
			{
				float left = StopsTests.Along(doors.leftDoor, onX);
				float right = StopsTests.Along(doors.RightDoor, onX);
				Host.Run(0.02f);
				Assert.Equal(left + way * 0.2f, StopsTests.Along(doors.leftDoor, onX), 0.001f);
				Assert.Equal(right - way * 0.2f, StopsTests.Along(doors.RightDoor, onX), 0.001f);
			}
			float end = StopsTests.Along(doors.leftDoor, onX);
			// The left door may overshoot the stop by at most one 0.2 step. After that it must not
			// move.
			Assert.InRange(way * (end - stop), 0f, 0.2f);
			Host.Run(0.2f);
			Assert.Equal(end, StopsTests.Along(doors.leftDoor, onX));
		}

		// In these two cases the doors must not move at all.
		foreach ((string name, float x) in new[] { ("Grass", 5f), ("Grass7", 0f) })
		{
			DoorOpen doors = StopsTests.Station(name, new Vector3(x, 0f, 0f), false, 65f);
			Host.Run(0.2f);
			Assert.Equal(65f, doors.leftDoor.transform.position.z);
			Assert.Equal(65f, doors.RightDoor.transform.position.z);
		}
	}

	/// <summary>
	/// Builds a Level with the bus at the given spot and a DoorOpen object named after the mode,
	/// with speed 10. The two doors are placed at doorsAt, three units either side of the axis.
	/// </summary>
	private static DoorOpen Station(string name, Vector3 bus, bool onX, float doorsAt)
	{
		Level level = new Level();
		level.bus.transform.position = bus;
		DoorOpen doors = Host.Add<DoorOpen>(name);
		doors.dropPoint = doors.gameObject;
		doors.player = level.bus;
		doors.speed = 10f;
		doors.leftDoor = onX ? Host.Make("Left Door", doorsAt, 3f) : Host.Make("Left Door", 3f, doorsAt);
		doors.RightDoor = onX ? Host.Make("Right Door", doorsAt, -3f) : Host.Make("Right Door", -3f, doorsAt);
		return doors;
	}

	[Fact]
	public void RearMirrorShowsOnlyWhileReversing()
	{
		Level level = new Level();
		RCC_CarControllerV3 car = level.bus.AddComponent<RCC_CarControllerV3>();
		level.bus.AddComponent<MirrorControl>().controller = car;
		GameObject mirror = Host.Make("Rear Mirror");
		Host.Run(0.02f);
		Assert.False(mirror.activeSelf);
		// The mirror must be active only when reversing is allowed and direction is -1; the three
		// cases cover both conditions.
		foreach ((bool canReverse, int direction) in new[] { (true, -1), (true, 1), (false, -1) })
		{
			car.canGoReverseNow = canReverse;
			car.direction = direction;
			Host.Run(0.02f);
			Assert.Equal(canReverse && direction == -1, mirror.activeSelf);
		}
	}
}
