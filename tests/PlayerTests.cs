/*
 * Drives the marble through Input.acceleration, axes and touches, and through floor trigger
 * messages that decide whether it counts as grounded. It then checks spin, velocity, audio volume
 * and level state a frame later. Angular velocity is often zeroed first, so an assertion sees only
 * one frame's steering.
 */
using UnityEngine;
using Xunit;

// The marble: steering, jumping, its sound and what it touches.
public class PlayerTests : Scene
{
	/// <summary>
	/// An acceleration of -1.5 on z is what these tests use as the jump flick.
	/// </summary>
	private void Flick() => Input.acceleration = new Vector3(0, 0, -1.5f);
	/// <summary>
	/// Sends the named trigger message to the marble with the floor's collider, as if the marble
	/// touched or left the floor.
	/// </summary>
	private void FloorTrigger(string message) => level.marble.SendMessage(message, level.floor.GetComponent<Collider>());

	/// <summary>
	/// Each row gives orientation, acceleration x, y and z, whether the marble starts on the floor,
	/// and the expected spin. The first two rows differ only in grounding: (0.2, -0.2) on the floor
	/// and half that, (0.1, -0.1), in the air.
	/// </summary>
	[Theory]
	[InlineData(0, 0.25f, -0.5f, 0f, true, 0.2f, -0.2f)]
	[InlineData(0, 0.25f, -0.5f, 0f, false, 0.1f, -0.1f)]
	[InlineData(0, 0.9f, 0f, 0f, true, 0.4f, 0f)]
	[InlineData(0, -0.9f, 0f, 0f, false, -0.2f, 0f)]
	[InlineData(1, -0.75f, 0f, -0.5f, true, 0.2f, 0f)]
	[InlineData(1, -0.75f, 0f, 0.5f, false, -0.1f, 0f)]
	[InlineData(1, 0f, 0f, -0.5f, true, 0.4f, 0f)]
	public void TiltRollsTheMarbleAboutTheCameraAxes(int orientation, float x, float y, float z, bool grounded, float spinX, float spinZ)
	{
		// Saved before Begin so that Start reads it.
		memory.SaveOrientation(orientation);
		Begin();
		if (grounded)
			level.Enter(level.floor);
		Input.acceleration = new Vector3(x, y, z);
		Ball.angularVelocity = Vector3.zero;
		Engine.RunFrame();
		Near(new Vector3(spinX, 0, spinZ), Ball.angularVelocity);
	}

	[Fact]
	public void KeyboardAxesSteerWithoutAnAccelerometer()
	{
		Begin();
		level.Enter(level.floor);
		// Horizontal 1 and Vertical 0.5 on the floor give a spin of (0.2, 0, -0.4).
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = 0.5f;
		Engine.RunFrame();
		Near(new Vector3(0.2f, 0, -0.4f), Ball.angularVelocity);
	}

	[Fact]
	public void LeftStickSteersAtHalfStrengthInTheAir()
	{
		memory.SaveControlType(1);
		Begin();
		level.Enter(level.floor);
		// The touch at (170, 120) works the left stick.
		Input.touches = new[] { new Touch { position = new Vector2(170, 120) } };
		Engine.RunFrame();
		Engine.RunFrame();
		Near(new Vector3(0, 0, -0.2f), Ball.angularVelocity);
		FloorTrigger("OnTriggerExit");
		Engine.RunFrame();
		// Off the floor, one more frame raises the spin from -0.2 only to -0.3.
		Near(new Vector3(0, 0, -0.3f), Ball.angularVelocity);
	}

	[Fact]
	public void FlickJumpsKeepingHorizontalSpeed()
	{
		Begin();
		level.Enter(level.floor);
		Ball.velocity = new Vector3(3, -2, 1);
		Flick();
		Engine.RunFrame();
		// The jump sets y to 8 in place of the downward -2 and keeps x and z.
		Near(new Vector3(3, 8, 1), Ball.velocity);
	}

	[Fact]
	public void JumpsOnlyOnTheGround()
	{
		Begin();
		Flick();
		Engine.RunFrame();
		// Before it touches the floor, the flick does nothing.
		Near(Vector3.zero, Ball.velocity);
		FloorTrigger("OnTriggerStay");
		Engine.RunFrame();
		Assert.Equal(8, Ball.velocity.y);
		// With the flick still held and velocity cleared, a further frame does not jump again.
		Ball.velocity = Vector3.zero;
		Engine.RunFrame();
		Near(Vector3.zero, Ball.velocity);
		level.Enter(level.floor);
		// After it leaves the floor, the jump is blocked.
		FloorTrigger("OnTriggerExit");
		Engine.RunFrame();
		Near(Vector3.zero, Ball.velocity);
	}

	[Fact]
	public void StickModeJumpsFromTheJumpButton()
	{
		memory.SaveControlType(1);
		Begin();
		level.Enter(level.floor);
		Assert.Contains(new GUI.Shown("Button", new Rect(360, 350, 100, 100), ""), GUI.drawn);
		// The touch at (400, 60) hits the drawn jump button and gives the same 8 upward.
		Input.touches = new[] { new Touch { position = new Vector2(400, 60) } };
		Engine.RunFrame();
		Assert.Equal(8, Ball.velocity.y);
	}

	[Fact]
	public void StickModeJumpsByFlickWhenSoSet()
	{
		memory.SaveControlType(1);
		memory.SaveJoyJump(1);
		Begin();
		level.Enter(level.floor);
		// With JoyJump set to 1 the button is not drawn and the same touch leaves y at 0; only the
		// flick jumps.
		Assert.DoesNotContain(new GUI.Shown("Button", new Rect(360, 350, 100, 100), ""), GUI.drawn);
		Input.touches = new[] { new Touch { position = new Vector2(400, 60) } };
		Engine.RunFrame();
		Assert.Equal(0, Ball.velocity.y);
		Flick();
		Engine.RunFrame();
		Assert.Equal(8, Ball.velocity.y);
	}

	[Fact]
	public void RollingSoundFollowsSpeedOnTheGround()
	{
		Begin();
		level.Enter(level.floor);
		// A ground speed of 10, from (6, 0, 8), gives a rolling volume of 0.5. Off the floor the
		// volume drops to 0.
		Ball.velocity = new Vector3(6, 0, 8);
		Engine.RunFrame();
		Assert.Equal(0.5f, level.marble.audio.volume, 3);
		FloorTrigger("OnTriggerExit");
		Engine.RunFrame();
		Assert.Equal(0, level.marble.audio.volume);
	}

	[Fact]
	public void OrbsAreTakenCountedAndOpenTheDoor()
	{
		Begin();
		level.Enter(level.orbs[0]);
		Engine.RunFrame();
		// The taken orb is gone, two objects tagged Coin remain, and 1/3 is drawn.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Coin").Length);
		Assert.Equal("OrbSound", Played);
		Assert.True(Drew("1/3"));
		Assert.False(level.door.GetComponent<Door>().FindAllCoin);
		level.Enter(level.orbs[1]);
		level.Enter(level.orbs[2]);
		// Only after the third orb is the door's FindAllCoin set.
		Assert.True(level.door.GetComponent<Door>().FindAllCoin);
	}

	[Fact]
	public void KillZoneSendsTheMarbleBackToTheCheckpoint()
	{
		Begin();
		Ball.velocity = new Vector3(5, -20, 0);
		level.Enter(level.killZone);
		Near(Vector3.zero, Ball.velocity);
		// The marble reappears at (0, 2, 8) with its velocity cleared.
		Near(new Vector3(0, 2, 8), level.marble.transform.position);
		Assert.Equal("KillzoneSound", Played);
	}

	[Fact]
	public void TakingACheckpointLeavesOnlyItActive()
	{
		Begin();
		GameObject second = Level.Make("Checkpoint2", "Checkpoint", new Vector3(0, 0, 16));
		second.AddComponent<MeshRenderer>();
		Level.Script<Checkpoint>(second);
		// The manager's list is replaced so that it holds both checkpoints, the level's first and
		// then the new one.
		level.manager.checkpoints = new[] { level.checkpoint.transform, second.transform };

		level.Enter(second);
		Assert.Equal(second.transform, level.manager.GetActiveCheckpoint());
		Assert.Equal("inactiveMaterial", level.checkpoint.GetComponent<MeshRenderer>().material.name);
		Assert.Equal("activeMaterial", second.GetComponent<MeshRenderer>().material.name);
		Assert.Equal("CheckpointSound", Played);

		// Cleared so that a repeat entry can be seen to play nothing.
		level.controller.audio.playing = null;
		level.Enter(second);
		Assert.Null(Played);
		// Going back to the first checkpoint makes it active again and the second inactive.
		level.Enter(level.checkpoint);
		Assert.Equal(level.checkpoint.transform, level.manager.GetActiveCheckpoint());
		Assert.False(second.GetComponent<Checkpoint>().checkpointActive);
	}
}
