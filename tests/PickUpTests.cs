/*
 * Builds a pick-up stop beside a level, moves the bus into its 2-unit box, and presses park. The
 * test then follows the timed sequence: the bus is frozen and the controls hidden, the passengers
 * walk and board, and the bus is freed again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickUpTests
{
	[Fact]
	public void ParkingAtTheStopBoardsThePassengersAndFreesTheBus()
	{
		Level level = new Level();
		Pick pick = level.Stop(20f, out HpController hp, out PatrolBehavior[] people);
		Host.Run(0.1f);
		Assert.False(pick.ParkButton.activeSelf);
		// From the stop at z 20 the offsets are -1 on x and -1.5 on z, both inside the ±2 box.
		level.bus.transform.position = new Vector3(1f, 0f, 21.5f);
		Host.Run(0.02f);
		Assert.True(pick.ParkButton.activeSelf);

		hp.OnCLickPark();
		Assert.Equal(RigidbodyConstraints.FreezeAll, level.body.constraints);
		Assert.False(level.fail.timerBool);
		Assert.False(level.controls.activeSelf);
		Assert.False(pick.ParkButton.activeSelf);
		// After 0.3 seconds nothing has started; by 0.4 the gauge is full and every passenger is
		// walking.
		Host.Run(0.3f);
		Assert.False(pick.ParkButton.activeSelf);
		Assert.False(level.arrow.activeSelf);
		Assert.False(hp.dropSpot.activeSelf);
		Assert.True(people.All(p => !p.walking));

		Host.Run(0.1f);
		Assert.Equal(1f, hp.Image.fillAmount);
		Assert.True(hp.dropSpot.activeSelf);
		Assert.True(people.All(p => p.walking));
		// Passengers about 4.6 units away at speed 3 need about 1.54 seconds, well inside these
		// 3.5.
		Host.Run(3.5f);
		Assert.True(people.All(p => !p.gameObject.activeSelf));
		Assert.False(level.arrow.activeSelf);
		Assert.Equal(RigidbodyConstraints.FreezeAll, level.body.constraints);

		// By 4.6 seconds after the press, the arrow, controls and timer are back and the body is
		// unconstrained.
		Host.Run(0.6f);
		Assert.True(level.arrow.activeSelf);
		Assert.True(level.controls.activeSelf);
		Assert.True(level.fail.timerBool);
		Assert.Equal(RigidbodyConstraints.None, level.body.constraints);
	}
}
