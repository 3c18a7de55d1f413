/*
 * Checks the level flow through the shared Scene base: prefs saved before Begin shape the start
 * screen, PLAY starts play, and clicks on fixed screen points request scenes. Winning through Won
 * or the door writes best times and trophies back through MemoryManager. Most assertions read
 * GUI.drawn, the last clip on the controller's audio and the stopwatch.
 */
using UnityEngine;
using Xunit;

// The start screen, PLAY, the summary and the saved progress behind them.
public class LevelTests : Scene
{
	[Fact]
	public void StartScreenShowsSavedProgressWithTimeFrozen()
	{
		memory.UnlockTrophy(Level.Name, "COMPLETE");
		// A best time of 1 minute 5.5 seconds is shown as "1:05.50" on the start screen.
		memory.SaveBestTime(Level.Name, 1, 5.5f);
		PlayerPrefs.SetInt("MarbleSkinID", 1);
		memory.SaveControlType(1);
		Begin(play: false);

		// With play false there is no PLAY click, so time stays frozen at scale 0 on the start
		// screen.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drew(Level.Name) && Drew("Watch your Step!") && Drew("Par time\n0:50.00") && Drew("Best Time\n1:05.50"));
		// The saved COMPLETE trophy is drawn at x 160, while the slot at x 360 shows the
		// blacked-out image because nothing was saved for it.
		Assert.Contains(new GUI.Shown("Texture", new Rect(160, 80, 75, 75), "trophyCompleteLvlImg"), GUI.drawn);
		Assert.Contains(new GUI.Shown("Texture", new Rect(360, 80, 75, 75), "trophyBlackoutImg"), GUI.drawn);
		Assert.Equal("MarbleSkin1", level.marble.GetComponent<MeshRenderer>().material.mainTexture.name);
		// Control type 1 was saved, yet the first joystick stays hidden on the start screen until
		// PLAY.
		Assert.False(level.joysticks.transform.GetChild(0).gameObject.active);
	}

	[Fact]
	public void PlaySpawnsTheMarbleAndStartsTheLevel()
	{
		memory.SaveControlType(1);
		Begin();

		Assert.False(level.startCam.camera.enabled);
		Assert.True(level.mainCam.camera.enabled);
		Assert.Equal(1, Time.timeScale);
		Near(new Vector3(0, 1, 0), level.marble.transform.position);
		GameObject[] particles = GameObject.FindGameObjectsWithTag("Respawn");
		// The test expects the last object tagged Respawn to sit at the marble's spawn point (0,
		// 1, 0).
		Near(new Vector3(0, 1, 0), particles[particles.Length - 1].transform.position);
		Assert.Equal(level.marble.transform, level.mainCam.GetComponent<ZLMouseOrbit2>().playerTarget);
		Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
		Assert.True(Watch.IsStopwatchOn());
		Assert.Equal("SpawnSound", Played);
		Assert.True(SticksShown);
	}

	[Fact]
	public void MenuRetryAndNextLevelLoadTheirScenes()
	{
		Begin(play: false);
		Level.Click(100, 400);
		Assert.Equal("MDMenu", Application.requestedLevel);
		// (675, 410) is PLAY, as in Begin. After the click at (740, 50) and one frame, the buttons
		// at (400, 125) and (400, 240) request this level and the menu.
		Level.Click(675, 410);
		Level.Click(740, 50);
		Engine.RunFrame();
		Level.Click(400, 125);
		Assert.Equal(Level.Name, Application.requestedLevel);
		Assert.Equal(1, Time.timeScale);
		// Time is frozen again by hand so the second button is also seen to restore scale 1.
		Time.timeScale = 0;
		Level.Click(400, 240);
		Assert.Equal("MDMenu", Application.requestedLevel);
		Assert.Equal(1, Time.timeScale);

		level.manager.Won();
		// The frame after Won draws the summary, whose buttons at (395, 410), (660, 410) and (100,
		// 400) request the next level, this level and the menu.
		Engine.RunFrame();
		Level.Click(395, 410);
		Assert.Equal("Rats Nest", Application.requestedLevel);
		Level.Click(660, 410);
		Assert.Equal(Level.Name, Application.requestedLevel);
		Level.Click(100, 400);
		Assert.Equal("MDMenu", Application.requestedLevel);
	}

	[Fact]
	public void NoNextLevelAfterTheLastLevel()
	{
		// Set before Begin so the level runs under this name; its summary then offers RETRY but no
		// NEXT LEVEL.
		Application.loadedLevelName = "Juggernaught";
		Begin();
		level.manager.Won();
		Engine.RunFrame();
		Assert.True(Drew("RETRY"));
		Assert.False(Drew("NEXT LEVEL"));
	}

	[Fact]
	public void OpenFeintButtonShowsTheLevelsLeaderboard()
	{
		Begin(play: false);
		Level.Click(430, 410);
		Assert.Equal("firststeps-board", OpenFeint.Dashboard.shownLeaderboard);
	}

	[Fact]
	public void ReachingTheDoorEndsTheLevel()
	{
		memory.SaveControlType(1);
		Begin();
		foreach (GameObject orb in level.orbs)
			level.Enter(orb);
		// Ten frames let the stopwatch run, and the summary then shows 0:00.22 as both the
		// completion time and the best time.
		for (int i = 0; i < 10; i++)
			Engine.RunFrame();
		level.Enter(level.door);
		Engine.RunFrame();

		Assert.Equal(0, Time.timeScale);
		Assert.False(SticksShown);
		Assert.False(Watch.IsStopwatchOn());
		Assert.Equal(Watch.seconds, memory.GetBestTimSec(Level.Name));
		foreach (string kind in new[] { "COMPLETE", "COLLECT", "PARTIME" })
			Assert.Equal(1, memory.GetTrophyCollected(Level.Name, kind));
		Assert.True(Drew("Orbs Collected - 3/3") && Drew("Completion Time - 0:00.22") && Drew("Best Time\n0:00.22"));
		Assert.Equal("FinishSound", Played);
	}

	[Fact]
	public void BestTimeIsKeptOnlyWhenBetter()
	{
		Begin();
		// Wins at 30, 20 and 25 seconds leave 20 as the best, so the slower last run does not
		// overwrite it.
		foreach (float seconds in new[] { 30f, 20f, 25f })
		{
			Watch.seconds = seconds;
			level.manager.Won();
		}
		Assert.Equal(20f, memory.GetBestTimSec(Level.Name));
		Watch.minutes = 0;
		Watch.seconds = 0;
		// A saved 1:00 is slower than the kept 0:20, so the best minutes stay 0.
		memory.SaveBestTime(Level.Name, 1, 0);
		Assert.Equal(0f, memory.GetBestTimeMin(Level.Name));
	}

	[Fact]
	public void TrophiesFollowTheirRules()
	{
		Begin();
		level.Enter(level.orbs[0]);
		// With one orb of three and exactly 50 seconds only COMPLETE is earned; par needs a time
		// below 0:50.00, which 49.5 seconds then meets.
		Watch.seconds = 50;
		level.manager.Won();
		Assert.Equal(1, memory.GetTrophyCollected(Level.Name, "COMPLETE"));
		Assert.Equal(0, memory.GetTrophyCollected(Level.Name, "COLLECT"));
		Assert.Equal(0, memory.GetTrophyCollected(Level.Name, "PARTIME"));
		Watch.seconds = 49.5f;
		level.manager.Won();
		Assert.Equal(1, memory.GetTrophyCollected(Level.Name, "PARTIME"));
	}

	[Fact]
	public void AnAchievementIsEarnedOnceWithItsSound()
	{
		// Completing every other par level first means this win finishes the set.
		foreach (string name in memory.parLevels)
			if (name != Level.Name)
				memory.UnlockTrophy(name, "COMPLETE");
		Begin();
		level.manager.Won();
		Assert.Equal("AchievementSound", Played);
		// A second win plays the normal finish sound, so the achievement sound comes only once.
		level.manager.Won();
		Assert.Equal("FinishSound", Played);
	}

	[Fact]
	public void SavedSoundVolumeAppliesAtLevelStart()
	{
		// A saved volume of 40 becomes 0.4 on the controller's audio source.
		PlayerPrefs.SetInt("SFXVolume", 40);
		Begin(play: false);
		Assert.Equal(0.4f, level.controller.audio.volume, 3);
	}
}
