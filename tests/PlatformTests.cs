/*
 * Runs moving, rotating, breakable, speed and teleport platforms in quarter-second or default
 * frames and checks where each one ends up. Movers and rotors wait at their start, travel to their
 * end and come back only with reverse on. Breakable platforms return when the player respawns.
 * Platform effects reach the player through the helpers' trigger messages and the simulated
 * contact in Level.body.touching.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
	[Theory]
	[InlineData(true, 0)]
	[InlineData(false, 10)]
	public void MoverHaltsThenTravelsToItsEndAndBackUnlessReverseIsOff(bool reverse, float back)
	{
		PlatformMover mover = Make<PlatformMover>();
		mover.reverse = reverse;
		mover.startPoint = Make<Transform>();
		mover.endPoint = Make<Transform>();
		mover.endPoint.position = new Vector3(0, 0, 10);
		// Eight quarter-second frames are the two-second wait at the start. The next 0.5 s covers
		// half the 10 units and the next 0.5 s reaches the end.
		Steps(8, 0.25f);
		Assert.Equal(0, mover.transform.position.z);
		Steps(2, 0.25f);
		Assert.Equal(5, mover.transform.position.z);
		Steps(2, 0.25f);
		Assert.Equal(10, mover.transform.position.z);
		// Three more seconds bring the mover back to 0 with reverse on. With it off, the mover
		// stays at 10.
		Steps(12, 0.25f);
		Assert.Equal(back, mover.transform.position.z);
	}

	[Theory]
	[InlineData(true, 0)]
	[InlineData(false, 90)]
	public void RotorTurnsToItsEndAngleAndBackUnlessReverseIsOffWhileLockOrientationHoldsItsOwn(bool reverse, float back)
	{
		PlatformRotor rotor = Make<PlatformRotor>();
		rotor.reverse = reverse;
		rotor.endAngle = new Vector3(0, 90, 0);
		LockOrientation locked = Make<LockOrientation>();
		// The rotor on the locked object still runs, but LockOrientation keeps that object's own
		// angles at zero.
		locked.gameObject.AddComponent<PlatformRotor>().endAngle = new Vector3(0, 90, 0);
		Steps(12, 0.25f);
		Assert.Equal(new Vector3(0, 90, 0), rotor.transform.eulerAngles);
		Assert.Equal(Vector3.zero, locked.transform.eulerAngles);
		Steps(12, 0.25f);
		Assert.Equal(new Vector3(0, back, 0), rotor.transform.eulerAngles);
	}

	[Fact]
	public void BreakablePlatformWaitsFallsHidesAndComesBackWhenThePlayerRespawns()
	{
		Level level = new Level();
		level.body.touching = level.breakable;
		// Half a second of contact starts the break. The platform stays at y 0 until 1.5 s, is at
		// -25 by 2 s, and hides between 3.5 and 4 s.
		Steps(1, 0.5f);
		level.body.touching = null;
		Steps(2, 0.5f);
		Assert.Equal(0, level.breakable.transform.position.y);
		Steps(1, 0.5f);
		Assert.Equal(-25, level.breakable.transform.position.y);
		Steps(3, 0.5f);
		Assert.True(level.breakable.activeSelf);
		Steps(1, 0.5f);
		Assert.False(level.breakable.activeSelf);
		Enter(level, level.touchDie);
		Steps(1);
		Assert.True(level.breakable.activeSelf);
		// The respawn after touchDie shows the platform again back at its starting point.
		Assert.Equal(new Vector3(0, 0, 20), level.breakable.transform.position);
	}

	[Fact]
	public void SpeedChangerBoostsAndTeleportMovesThePlayer()
	{
		Level level = new Level();
		SpeedChangerPlatform boost = Level.Part("boost", "Untagged", 9, 0).AddComponent<SpeedChangerPlatform>();
		TeleportPlatform teleport = Level.Part("teleport", "Untagged", 9, 0).AddComponent<TeleportPlatform>();
		teleport.location = Make<Transform>();
		teleport.location.position = new Vector3(5, 0, 50);
		Steps(1);
		Enter(level, boost.gameObject);
		// One 0.1-second frame after the boost moves the player 1.5 in z, a speed of 15 units per
		// second.
		Steps(1, 0.1f);
		Assert.Equal(1.5f, level.player.transform.position.z);
		Enter(level, teleport.gameObject);
		Steps(1);
		Assert.Equal(new Vector3(5, 0, 50), level.player.transform.position);
	}

	[Fact]
	public void MovablePlatformCarriesThePlayer()
	{
		Level level = new Level();
		// The lift is on the MovablePlatform layer with no start wait. In 60 frames (1.2 s) it
		// carries the player to y 4 and z 3, checked to three decimals.
		PlatformMover lift = Level.Part("lift", "Untagged", (int)PlayerController.Layer.MovablePlatform, 0).AddComponent<PlatformMover>();
		lift.startPoint = Make<Transform>();
		lift.endPoint = Make<Transform>();
		lift.endPoint.position = new Vector3(0, 4, 3);
		lift.startWaitTime = 0;
		level.body.touching = lift.gameObject;
		Steps(60);
		Assert.Equal(4, level.player.transform.position.y, 3);
		Assert.Equal(3, level.player.transform.position.z, 3);
	}
}
