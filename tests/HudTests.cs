/*
 * Drives the level only through Level.Click, Input and Engine.RunFrame, then checks the result
 * three ways: GUI.drawn, saved settings read through memory, and fields on the manager and watch.
 * Begin, Drew, level, memory, Watch and SticksShown come from the Scene base class.
 */
using UnityEngine;
using Xunit;

// The pause menu, the HUD, the control toggle and the stopwatch.
public class HudTests : Scene
{
	/// <summary>
	/// GUI.Shown is a record, so Contains matches on kind, rect and text. The rect spans x 715 to
	/// 765 and y 25 to 75, which is where the clicks at (740, 50) land.
	/// </summary>
	private static readonly GUI.Shown PauseButton = new GUI.Shown("Button", new Rect(715, 25, 50, 50), "");

	[Fact]
	public void PauseMenuSavesEachSetting()
	{
		Begin();
		Level.Click(740, 50);
		Assert.True(level.manager.gamePaused);
		Assert.Equal(0, Time.timeScale);
		Level.Click(660, 360);
		Level.Click(140, 360);
		Assert.True(Drew("PAUSE") && Drew("Camera Aid\nOFF") && Drew("Orientation\nFLAT"));
		// A button draws its text before it takes a click, so the changed label appears only one
		// frame later.
		Engine.RunFrame();
		Assert.True(Drew("Orientation\nFACING"));
		Assert.Equal(1, memory.GetCamAid());
		Assert.Equal(1, memory.GetOrientation());

		Level.Click(400, 385);
		Assert.Equal(1, memory.GetControlType());
		// This is the same point as the camera-aid click above; under joystick controls the
		// asserts show it sets the jump type.
		Level.Click(660, 360);
		Assert.True(Drew("Jump Type\nBUTTON") && Drew("Change Controls\nJOYSTICK"));
		Assert.Equal(1, memory.GetJoyJump());
		Level.Click(740, 50);
		Assert.Equal(1, Time.timeScale);
		Assert.True(SticksShown);

		// A second press of the pause button pauses again, and the sticks disappear.
		Level.Click(740, 50);
		Assert.False(SticksShown);
		Level.Click(400, 385);
		Assert.Equal(0, memory.GetControlType());
	}

	[Fact]
	public void HudShowsOrbsTimeAndAfterPlayThePauseButtonAndCameraAid()
	{
		Begin(play: false);
		Assert.True(Drew("orbIcon") && Drew("0/3") && Drew("0:00.00"));
		Assert.DoesNotContain(PauseButton, GUI.drawn);
		Level.Click(675, 410);
		Engine.RunFrame();
		Assert.Contains(PauseButton, GUI.drawn);
		Assert.True(Drew("cameraAidImg"));
		// Turning camera aid off and setting tutorialActive removes both the pause button and the
		// camera-aid image in the next frame.
		memory.SaveCamAid(1);
		level.manager.tutorialActive = true;
		Engine.RunFrame();
		Assert.DoesNotContain(PauseButton, GUI.drawn);
		Assert.False(Drew("cameraAidImg"));
	}

	[Fact]
	public void KeypadEnterTogglesAndSavesTheControls()
	{
		Begin();
		// RunFrame clears keysDown at the end of each frame, so each press has to be added again.
		Input.keysDown.Add(KeyCode.KeypadEnter);
		Engine.RunFrame();
		Assert.True(level.manager.joysticksActive && SticksShown);
		Assert.Equal(1, memory.GetControlType());
		Input.keysDown.Add(KeyCode.KeypadEnter);
		Engine.RunFrame();
		Assert.False(level.manager.joysticksActive || SticksShown);
		Assert.Equal(0, memory.GetControlType());
	}

	[Fact]
	public void StopwatchCountsUpWithMinuteCarry()
	{
		Begin();
		// One frame of 0.02 s takes 59.98 to 60.00, which carries into the minute and reads
		// 1:00.00.
		Watch.seconds = 59.98f;
		Engine.RunFrame();
		Watch.GetTime(out float minutes, out float seconds);
		Assert.Equal((1f, 0f), (minutes, seconds));
		Assert.True(Drew("1:00.00"));
		Watch.HideTimer();
		Watch.StopStopwatch();
		Engine.RunFrame();
		Assert.False(Drew("1:00.00"));
		Watch.ShowTimer();
		Watch.ResetStopwatch();
		Engine.RunFrame();
		Assert.True(Drew("0:00.00"));
	}

	[Fact]
	public void TimerCountsDownWithMinuteBorrowAndExpiresAtZero()
	{
		Begin();
		Watch.ChangeWatchType(WatchType.TIMER);
		Watch.minutes = 1;
		// The frame's 0.02 s is more than the 0.01 s left, so a minute is borrowed.
		Watch.seconds = 0.01f;
		Watch.StartTimer();
		Engine.RunFrame();
		Assert.Equal((0f, 59.95f), (Watch.minutes, Watch.seconds));
		Assert.False(Watch.TimeExpired());
		// With no minutes left, the count stops at zero rather than going negative, and the timer
		// reports expired.
		Watch.seconds = 0.01f;
		Engine.RunFrame();
		Assert.Equal(0f, Watch.seconds);
		Assert.False(Watch.IsTimerOn());
		Assert.True(Watch.TimeExpired());
	}
}
