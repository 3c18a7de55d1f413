/*
 * Builds each part with Level.Make and Level.Script, then drives it through messages, entered
 * triggers, touches, axes and timed frames. The checks read the marble's velocity, transform and
 * constraints, the stopwatch, the last sound, drawn GUI items and requested scenes. The camera
 * test ties the two joysticks and the mouse to turns of the orbit around the marble.
 */
using UnityEngine;
using Xunit;

// The level's parts: bumpers, boosters, teleporters, platforms, tutorial pop-ups, the debug menu,
// looping animations and the orbit camera.
public class PartsTests : Scene
{
	[Fact]
	public void BumperPushesTheMarbleAwayFromItsCentre()
	{
		Begin();
		GameObject bumper = Level.Make("Bumper", "Untagged", new Vector3(0, 1, 10));
		Level.Script<Bumper>(bumper).repelMagnitude = 100;
		// The contact at (0, 1, 9) lies one unit toward -z from the bumper's centre at (0, 1, 10),
		// so the marble's velocity ends up pointing along -z.
		bumper.SendMessage("OnCollisionEnter", new Collision { gameObject = level.marble, contacts = new[] { new ContactPoint { point = new Vector3(0, 1, 9) } } });
		Near(new Vector3(0, 0, -2), Ball.velocity);
	}

	[Fact]
	public void BoostersPushTheMarbleWithTheirSound()
	{
		Begin();
		foreach (string tag in new[] { "SpeedBooster", "JumpBooster" })
		{
			GameObject booster = Level.Make(tag, tag, Vector3.zero);
			Level.Script<SpeedBooster>(booster).Way = tag == "SpeedBooster" ? Vector3.forward : Vector3.up;
			// Clearing the played clip means each loop's assertion sees only the sound from this
			// booster.
			level.controller.audio.playing = null;
			level.Enter(booster);
			Assert.Equal("BoosterSound", Played);
		}
		// The forward speed booster and the upward jump booster each contribute 14, giving (0, 14,
		// 14) together.
		Near(new Vector3(0, 14, 14), Ball.velocity);
	}

	[Fact]
	public void TeleporterMovesTheStoppedMarbleToItsExit()
	{
		Begin();
		GameObject exit = new GameObject("Exit");
		exit.transform.position = new Vector3(5, 2, 5);
		exit.transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject teleporter = Level.Make("Teleporter", "Teleporter", Vector3.zero);
		Level.Script<Teleporter>(teleporter).Teleporter_Out = exit.transform;
		// Starting the marble with speed shows that the teleport also stops it.
		Ball.velocity = new Vector3(3, 0, 0);
		level.Enter(teleporter);
		Near(Vector3.zero, Ball.velocity);
		Near(exit.transform.position, level.marble.transform.position);
		Assert.Equal(exit.transform.rotation, level.marble.transform.rotation);
		Assert.Equal("TeleporterSound", Played);
	}

	[Fact]
	public void MovingPlatformWaitsMovesWithinItsBoundsAndReturns()
	{
		Begin(play: false);
		GameObject platform = Level.Make("Platform", "Untagged", Vector3.zero);
		ZL_MovingPlatform mover = Level.Script<ZL_MovingPlatform>(platform);
		mover.maxPos = 0.8f;
		// Each value is x after a 0.5 s frame. The first frame runs at scale 0 and leaves x at 0.
		// Once time runs, the platform holds at 0 for two frames and moves 0.5 per frame. It stops
		// at maxPos 0.8 instead of 1.0 and holds for three frames. It then comes back through 0.3
		// and stops at 0 instead of -0.2.
		float[] expected = { 0, 0, 0, 0.5f, 0.8f, 0.8f, 0.8f, 0.8f, 0.3f, 0, 0 };
		for (int i = 0; i < expected.Length; i++)
		{
			if (i == 1)
				Time.timeScale = 1;
			Engine.RunFrame(0.5f);
			Assert.Equal(expected[i], platform.transform.position.x, 3);
		}
		// Having come back to 0, it faces forward again.
		Assert.True(mover.movingForward);
	}

	[Fact]
	public void TutorialPopUpHoldsTheMarbleUntilClosed()
	{
		Begin();
		GameObject mark = Level.Make("Qmark", "Untagged", new Vector3(0, 1, 3));
		TutQmarkEvent tutorial = Level.Script<TutQmarkEvent>(mark);
		tutorial.playerObj = level.marble.transform;
		Engine.RunFrame();
		// One frame spins the mark away from identity.
		Quaternion spun = mark.transform.rotation;
		Assert.NotEqual(Quaternion.identity, spun);

		level.Enter(mark);
		Engine.RunFrame();
		// While the pop-up is open the mark stops spinning, constraints hold the marble and the
		// stopwatch pauses.
		Assert.Equal(spun, mark.transform.rotation);
		Assert.NotEqual(RigidbodyConstraints.None, Ball.constraints);
		Assert.False(Watch.IsStopwatchOn());
		Assert.True(Drew("TutorialImg") && Drew("X"));
		// The button at (715, 25) is not drawn while the pop-up shows.
		Assert.DoesNotContain(new GUI.Shown("Button", new Rect(715, 25, 50, 50), ""), GUI.drawn);

		// The click at (735, 65) closes the pop-up and frees both the marble and the stopwatch.
		Level.Click(735, 65);
		Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
		Assert.True(Watch.IsStopwatchOn());
		Assert.False(level.manager.tutorialActive);
	}

	[Fact]
	public void TutorialPopUpWaitsThreeSecondsBeforeReopening()
	{
		Begin();
		GameObject mark = Level.Make("Qmark", "Untagged", new Vector3(0, 1, 3));
		Level.Script<TutQmarkEvent>(mark).playerObj = level.marble.transform;
		level.Enter(mark);
		Level.Click(735, 65);
		// Entering 2.5 seconds after closing is too soon; after 3.6 seconds in all, the mark opens
		// the pop-up again.
		Engine.RunFrame(2.5f);
		level.Enter(mark);
		Assert.False(level.manager.tutorialActive);
		Engine.RunFrame(1);
		Engine.RunFrame(0.1f);
		level.Enter(mark);
		Assert.True(level.manager.tutorialActive);
	}

	[Fact]
	public void DebugMenuButtonsLoadTheirScenes()
	{
		Engine.Reset();
		new GameObject("DebugMenu").AddComponent<DebugMenu>();
		var buttons = new (float x, float y, string scene)[] {
			(50, 50, "MenuTest"), (125, 50, "Tutorial"), (50, 125, "Stage1"), (125, 125, "Stage2"), (200, 125, "Stage3"),
			(275, 125, "Stage4"), (350, 125, "Stage5"), (425, 125, "Stage6"), (500, 125, "Stage7"), (50, 200, "Trial1"),
			(50, 275, "TestScene1"), (125, 275, "Course2"), (200, 275, "Course3"), (275, 275, "Course4") };
		foreach (var button in buttons)
		{
			// Each click lands 25 pixels right of and below the listed corner.
			Level.Click(button.x + 25, button.y + 25);
			Assert.Equal(button.scene, Application.requestedLevel);
		}
	}

	[Fact]
	public void AnimationPlaysAgainWheneverItStopsWhileLooping()
	{
		GameObject fan = Level.Make("Fan", "Untagged", Vector3.zero);
		Animation animation = fan.AddComponent<Animation>();
		AnimationComponent looper = Level.Script<AnimationComponent>(fan);
		// The first frame starts the animation without any call to Play.
		Engine.RunFrame();
		Assert.True(animation.isPlaying);
		animation.Stop();
		Engine.RunFrame();
		Assert.True(animation.isPlaying);
		// With looping off, a stopped animation stays stopped.
		looper.isLooping = false;
		animation.Stop();
		Engine.RunFrame();
		Assert.False(animation.isPlaying);
	}

	[Fact]
	public void OrbitCameraFollowsAndTurnsWithTheRightStickOrADrag()
	{
		memory.SaveControlType(1);
		Begin();
		level.marble.transform.position = new Vector3(10, 1, 0);
		Engine.RunFrame();
		// Following the marble at (10, 1, 0) puts the camera at offset (0, 5, -10).
		Near(new Vector3(10, 6, -10), level.mainCam.transform.position);

		// A held touch at (730, 120) works the right stick. After 100 frames the camera is at (0,
		// 6, 0), offset (-10, 5, 0), a quarter turn about the marble.
		Input.touches = new[] { new Touch { position = new Vector2(730, 120) } };
		for (int i = 0; i < 100; i++)
			Engine.RunFrame();
		Near(new Vector3(0, 6, 0), level.mainCam.transform.position);
		level.Enter(level.floor);
		Input.touches = new[] { new Touch { position = new Vector2(170, 120) } };
		Engine.RunFrame();
		Ball.angularVelocity = Vector3.zero;
		Engine.RunFrame();
		// The same left-stick touch gave (0, 0, -0.2) with the camera unturned; here it gives
		// (-0.2, 0, 0), so the camera's turn sets the roll axis.
		Near(new Vector3(-0.2f, 0, 0), Ball.angularVelocity);

		level.manager.DeactivateJoystickControls();
		// With the sticks off, a Mouse X of 1 held for 50 frames turns the camera another quarter,
		// to offset (0, 5, 10).
		Input.axes["Mouse X"] = 1;
		for (int i = 0; i < 50; i++)
			Engine.RunFrame();
		Near(new Vector3(10, 6, 10), level.mainCam.transform.position);
	}
}
