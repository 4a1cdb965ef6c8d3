/*
 * Plays the game through Game.Command, line by line as a player would type it, and checks the
 * loaded scene number, PlayerPrefs values, label texts and objects found by name. Find and Text
 * fail when no active object has the name. Thief expects exactly one active copied car, since
 * copies are the only objects whose names end in (Clone). Values a test sets without saving live
 * only in memory until the next reset.
 */
using System;
using System.IO;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the start does, from a fresh engine and no saves, and plays it with
// the start's commands.
public class GameTests
{
	public GameTests ()
	{
		Engine.Reset (false);
		Game.Start ();
	}

	static void Play (params string [] commands)
	{
		foreach (string command in commands) Game.Command (command);
	}

	static T Find<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }

	static string Text (string name) { return Find<Text> (name).text; }

	static GameObject Thief () { return Engine.Objects ().Single (o => o.name.EndsWith ("(Clone)")); }

	// From the main menu into the chase of that level.
	static void Chase (int level)
	{
		// The value is held in memory and read from there, so the level click is not refused as
		// locked; the closing wait lets the loading screen move on to the chase, scene 4.
		PlayerPrefs.SetInt ("level_" + level + "_locked", 0);
		Play ("playClicked", "levelClicked " + level, "nextClicked", "wait 0.1");
	}

	[Fact]
	public void FirstStartSeedsTheLevelsOnceAndKeepsOneCopyOfEachKeptObject ()
	{
		// A first start stores level 1 as unlocked (0) and levels 2 and 12 as locked (1), along
		// with per-level settings such as these.
		Assert.Equal (new [] { 0, 1, 1 }, new [] { 1, 2, 12 }.Select (n => PlayerPrefs.GetInt ("level_" + n + "_locked")));
		Assert.Equal (6, PlayerPrefs.GetInt ("level_10_theifs"));
		Assert.Equal (20, PlayerPrefs.GetFloat ("level_12_speed"));
		Assert.Equal (210, PlayerPrefs.GetInt ("level_10_time"));
		PlayerPrefs.SetInt ("level_2_locked", 0);
		PlayerPrefs.Save ();
		// Keeping the saves file but dropping the in-memory values makes the next start read the
		// file, so the check that follows shows the seeding leaves an existing save alone.
		Engine.Reset (true);
		Game.Start ();
		Assert.Equal (0, PlayerPrefs.GetInt ("level_2_locked"));
		Play ("playClicked", "backClicked");
		Assert.Equal (0, Application.loadedLevel);
		// After the second build of scene 0, exactly one of each kept object remains.
		foreach (string kept in new [] { "GlobalGameObject", "MusicManager", "SoundManager" }) Assert.Single (Engine.Objects (), o => o.name == kept);
	}

	[Fact]
	public void MainMenuPlaysAndAsksBeforeQuitting ()
	{
		Play ("playClicked");
		Assert.Equal (1, Application.loadedLevel);
		// Escape is held for one frame on the rebuilt main menu; finding the quit panel shows it
		// is now active.
		Play ("backClicked", "key Escape");
		Assert.NotNull (GameObject.Find ("quitPopUpPanel"));
		Assert.False (Engine.quit);
		Play ("quitYesClicked");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LevelSelectShowsTheLocksAndOpensOnlyUnlockedLevels ()
	{
		PlayerPrefs.SetInt ("level_3_locked", 0);
		Play ("playClicked");
		var levels = Find<SelectLevelUIManager> ("SelectLevelUIManager").levels;
		// Level 1 is unlocked from the first start and level 3 by the line above, giving unlock,
		// lock, unlock, lock.
		Assert.Equal (new [] { "unlock", "lock", "unlock", "lock" }, levels.Take (4).Select (level => level.transform.GetChild (0).GetComponent<Image> ().sprite.name));
		Play ("levelClicked 2");
		Assert.Equal ("Sorry", Text ("heading"));
		Assert.Equal (1, Application.loadedLevel);
		Play ("levelClicked 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelSelected"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ControlChoiceLeavesOneCheckAndReachesTheCarThroughLoading ()
	{
		Play ("playClicked", "levelClicked 1", "controlSelected 2", "controlSelected 3");
		// After two choices, a single active check remains, under the last one chosen.
		Assert.Equal ("tilt", Engine.Objects ().Single (o => o.name == "check").transform.parent.name);
		Assert.Equal (3, PlayerPrefs.GetInt ("controlSelected"));
		// Set to 0 so the check after the load shows that the way to the chase sets it back to 1.
		Time.timeScale = 0;
		Play ("nextClicked", "wait 0.1");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		var controller = Find<RCCCarControllerV2> ("CopCar");
		Assert.True (controller.useAccelerometerForSteer);
		Assert.False (controller.steeringWheelControl);
	}

	[Fact]
	public void ChaseSpawnsThievesOneByOneAndRammingTheLastWins ()
	{
		Chase (2);
		Assert.Equal ("90 sec", Text ("timer"));
		Assert.Equal (2, Find<MainGame> ("ScriptManager").theifsToKill);
		var thief = Thief ();
		Assert.Equal (6, thief.GetComponent<splineMove> ().speed);
		var arrow = Find<ArrowFollow> ("arrow");
		Assert.Same (thief.transform, arrow.Target);
		// A hit sends collision and trigger messages both ways; after the first, a different copy
		// becomes the arrow's target.
		Play ("wait 4", "hit CopCar " + thief.name);
		var next = Thief ();
		Assert.NotSame (thief, next);
		Assert.Same (next.transform, arrow.Target);
		// The game is still in scene 4 after 2.9 seconds and in scene 5 after 0.2 more, so the won
		// screen loads within that window.
		Play ("wait 4", "hit CopCar " + next.name, "wait 2.9");
		Assert.Equal (4, Application.loadedLevel);
		Play ("wait 0.2");
		Assert.Equal (5, Application.loadedLevel);
		Assert.Equal (11, PlayerPrefs.GetInt ("GameTime"));
	}

	[Fact]
	public void RunningOutOfTimeLosesTheLevel ()
	{
		Chase (1);
		// The lost screen, scene 6, comes between 79 and 80 seconds into level 1.
		Play ("wait 79");
		Assert.Equal (4, Application.loadedLevel);
		Play ("wait 1");
		Assert.Equal (6, Application.loadedLevel);
	}

	[Fact]
	public void PoliceCarLosesFiveHealthOncePerContactWithABuilding ()
	{
		Chase (1);
		Play ("hit CopCar road_I", "hit CopCar sidewalk");
		Assert.Equal ("Health: 100%", Text ("health"));
		var policeCar = GameObject.Find ("CopCar");
		// Two trigger entries with no exit between them cost 5 only once.
		policeCar.SendMessage ("OnTriggerEnter", Find<Collider> ("building"));
		policeCar.SendMessage ("OnTriggerEnter", Find<Collider> ("building"));
		Assert.Equal ("Health: 95%", Text ("health"));
		// The exit lets the next contact cost again, so the hit below, which sends enter and then
		// exit, takes another 5.
		policeCar.SendMessage ("OnTriggerExit", Find<Collider> ("building"));
		Play ("hit CopCar building");
		Assert.Equal ("Health: 90%", Text ("health"));
	}

	[Fact]
	public void ArrowTurnsTowardTheThief ()
	{
		Chase (1);
		Play ("wait 2");
		var arrow = GameObject.Find ("arrow").transform;
		var toward = Quaternion.LookRotation (Thief ().transform.position - arrow.position);
		// The dot product of two unit quaternions has a magnitude near 1 when they give the same
		// rotation, q and -q included.
		Assert.True (Math.Abs (arrow.rotation.x * toward.x + arrow.rotation.y * toward.y + arrow.rotation.z * toward.z + arrow.rotation.w * toward.w) > 0.9999f);
	}

	[Fact]
	public void PauseMenuStopsTheClockSwitchesTheCameraAndLeaves ()
	{
		Chase (1);
		string time = Text ("timer");
		// A wait counts frames, so frames still run while paused, and the timer text must stay as
		// it was.
		Play ("pauseClicked", "wait 2");
		Assert.Equal (time, Text ("timer"));
		Assert.NotNull (GameObject.Find ("pauseCanvas"));
		Play ("resumeClicked", "wait 1");
		Assert.NotEqual (time, Text ("timer"));
		Assert.Null (GameObject.Find ("pauseCanvas"));
		var view = Camera.main.GetComponent<RCCCarCamera> ();
		Play ("cameraClicked");
		// Each cameraClicked swaps the camera between this pair and the pair Game.Chase sets.
		Assert.Equal ((3.57f, 8.71f), (view.distance, view.height));
		Play ("cameraClicked");
		Assert.Equal ((5.68f, 3.33f), (view.distance, view.height));
		Play ("replayClicked");
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Find<AudioSource> ("MusicManager").isPlaying);
		Play ("wait 0.1", "mainMenuClicked");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Find<AudioSource> ("MusicManager").isPlaying);
	}

	[Fact]
	public void ResultScreenUnlocksTheNextLevelShowsTheTimeAndGoesOn ()
	{
		Chase (1);
		Play ("wait 4", "hit CopCar " + Thief ().name, "wait 3.1");
		Assert.Equal (5, Application.loadedLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("level_2_locked"));
		Assert.Equal ("Total Time: 7 seconds", Text ("levelTime"));
		Assert.True (Find<AudioSource> ("MusicManager").isPlaying);
		Play ("NextMissionClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("levelSelected"));
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void MusicChangesSongWrapsPausesAndIsOffDuringTheChase ()
	{
		var music = Find<AudioSource> ("MusicManager");
		Play ("changeMusic", "changeMusic");
		Assert.Equal ("song 3", music.clip.name);
		Play ("changeMusic");
		Assert.Equal ("song 1", music.clip.name);
		Assert.True (music.isPlaying);
		Play ("pauseMusic", "wait 0.5");
		Assert.False (music.isPlaying);
		Play ("resumeMusic");
		Assert.True (music.isPlaying);
		Chase (1);
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void MoreGamesButtonsOpenTheLinkOfTheirNumber ()
	{
		var output = new StringWriter ();
		// Output is captured so the line printed by Application.OpenURL can be searched.
		Console.SetOut (output);
		Play ("playClicked", "moreGamesClicked 3");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.sniper", output.ToString ());
	}
}
