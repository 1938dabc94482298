/*
 * Drives the mini-game scoring, scene loading and event-log code through Host, which steps frames
 * and records loaded scenes and log lines, and is reset before every test. Each class's
 * constructor gives its tests a fresh start: the scoring and event-log tests also delete the
 * profile_* files and call ProfilePrefs.DestroyAll, and the event-log tests restart GameServer and
 * point Config.SERVER_URL at it. Assertions then read back ProfilePrefs keys, Host.Loads or what
 * GameServer received, often only after Host.Frame has let queued work run.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// Mini-game scoring (CurrentMiniGame, MiniGameScoreHandler, ScoringData), scene loading (ProgressLoadingLevel) and
// the event log (EventUploader, TriggerEventsTemp, UserActions, PrefsDefaults).
public class ServicesScoringTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so this wipe runs before each one.
	/// </summary>
	public ServicesScoringTests()
	{
		Host.Reset();
		foreach (string file in Directory.GetFiles(Application.persistentDataPath, "profile_*"))
			File.Delete(file);
		ProfilePrefs.DestroyAll();
	}

	[Fact]
	public void ARoundIsResetScaledByItsGameAndWonFromTheOneStarScore()
	{
		// Reset reads the round's best from "<game>_LevelScore_Max_<level>"; for AirHockey level 2
		// that is this 40.
		ProfilePrefs.SetInt("AirHockey_LevelScore_Max_2", 40);
		// Lives and Finished get non-default values so that Reset's clearing of them is visible.
		CurrentMiniGame.Lives = 3;
		CurrentMiniGame.Finished = true;

		CurrentMiniGame.Reset("AirHockey", 2);
		Assert.Equal("AirHockey", CurrentMiniGame.Name);
		Assert.Equal(2, CurrentMiniGame.LevelIndex);
		Assert.Equal(40, CurrentMiniGame.MaxScore);
		// Reset puts Lives and TimeLeft at -1, not 0.
		Assert.Equal(-1, CurrentMiniGame.Lives);
		Assert.Equal(-1f, CurrentMiniGame.TimeLeft);
		Assert.False(CurrentMiniGame.Finished);

		// AirHockey scores are scaled when set: a raw 2 reads back as 40, which is enough for
		// FinishLevel to mark the round won.
		CurrentMiniGame.Score = 2;
		Assert.Equal(40, CurrentMiniGame.Score);
		CurrentMiniGame.FinishLevel();
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void ARoundBelowOneStarIsLostAndOnlyTheFirstFinishCounts()
	{
		// TinCans level 1's winning mark lies between 29 and 30: 29 loses here and 30 wins after
		// the next Reset.
		CurrentMiniGame.Reset("TinCans", 1);
		CurrentMiniGame.Score = 29;
		CurrentMiniGame.FinishLevel();
		Assert.False(CurrentMiniGame.Won);
		// A second FinishLevel in the same round does not recompute Won, even with 90; only Reset
		// opens a new round.
		CurrentMiniGame.Score = 90;
		CurrentMiniGame.FinishLevel();
		Assert.False(CurrentMiniGame.Won);

		CurrentMiniGame.Reset("TinCans", 1);
		CurrentMiniGame.Score = 30;
		CurrentMiniGame.FinishLevel();
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void SubmittedScoresKeepTheBestAndAddOnlyImprovementsToTheTotals()
	{
		// The submitted score goes to the level stored in "<game>_LevelIndex", here 2.
		ProfilePrefs.SetInt("TinCans_LevelIndex", 2);
		ProfilePrefs.SetInt("Player_Score", 100);

		// First submit: the best becomes 40, TinCans_Score 40, and Player_Score 100 + 40 = 140.
		MiniGameScoreHandler.SubmitMiniGameScore("TinCans", 40);
		Assert.Equal(40, ProfilePrefs.GetInt("TinCans_LevelScore_Max_2"));
		Assert.Equal(40, ProfilePrefs.GetInt("TinCans_Score"));
		Assert.Equal(140, ProfilePrefs.GetInt("Player_Score"));

		// A lower score is kept as the last score of the level but changes neither the best nor
		// the totals.
		MiniGameScoreHandler.SubmitMiniGameScore("TinCans", 30);
		Assert.Equal(30, ProfilePrefs.GetInt("TinCans_LevelScore_2"));
		Assert.Equal(40, ProfilePrefs.GetInt("TinCans_LevelScore_Max_2"));
		Assert.Equal(40, ProfilePrefs.GetInt("TinCans_Score"));

		// Beating the best adds only the gain, 70 - 40 = 30: Player_Score goes from 140 to 170 and
		// TinCans_Score from 40 to 70.
		MiniGameScoreHandler.SubmitMiniGameScore("TinCans", 70);
		Assert.Equal(70, ProfilePrefs.GetInt("TinCans_LevelScore_Max_2"));
		Assert.Equal(70, ProfilePrefs.GetInt("TinCans_Score"));
		Assert.Equal(170, ProfilePrefs.GetInt("Player_Score"));
		Assert.Contains("MiniGame-TinCans : LevelIndex-2 : Score-70", ProfilePrefs.GetString("AppEngineLogs"));
	}

	[Fact]
	public void AFinalScoreMarksGameOverIsSavedAndLoadsTheGamesMenu()
	{
		// With no Bowling_LevelIndex pref the level is 0; the two true flags make this a final
		// score, which sets the GameOver mark and writes the prefs into slot 0's profile data.
		MiniGameScoreHandler.SubmitMiniGameScore("Bowling", 50, true, true);

		Assert.Equal(1, ProfilePrefs.GetInt("Bowling_LevelIndex_0_GameOver"));
		Assert.Contains("\"Bowling_LevelScore_Max_0\":50", PRMGR.Instance.GetProfilePrefs(0));
		// The menu scene is loaded on the following frame, not inside the submit call.
		Host.Frame();
		Assert.Equal("Bowling_Menu", Host.Loads.Last());
	}

	[Fact]
	public void TheScoringDataLoadsAtStartAndIsFoundByNameInAnyCase()
	{
		// Adding TempDataSetup loads the scoring data; lookups ignore case, and an unknown game or
		// a level one past that game's MiniGameLevels count gives null.
		new GameObject("Setup").AddComponent<TempDataSetup>();

		Assert.Equal("TinCans", MiniGameScoreHandler.GetMiniGame("tincans").name);
		Assert.Equal(60, MiniGameScoreHandler.GetMiniGameLevel("TINCANS", 2).score);
		Assert.Null(MiniGameScoreHandler.GetMiniGame("Chess"));
		Assert.Null(MiniGameScoreHandler.GetMiniGameLevel("TinCans", MiniGameScoreHandler.MiniGameLevels["TinCans"] + 1));
	}
}

public class ServicesLoadingTests
{
	public ServicesLoadingTests()
	{
		Host.Reset();
		// Host.Scenes is the build's scene list, so index 0 is 01_Start_scene and index 1 is
		// ThemePark_main.
		Host.Scenes = new[] { "01_Start_scene", "ThemePark_main", "Garage" };
	}

	/// <summary>
	/// progressBar is a static GameObject shared by every load; its ProgressLoadingLevel component
	/// holds levelList, the stack that loadPrevLevel walks back.
	/// </summary>
	static ProgressLoadingLevel Bar() { return ProgressLoadingLevel.progressBar.GetComponent<ProgressLoadingLevel>(); }

	[Fact]
	public void ALevelByIndexLoadsWithoutTheBar()
	{
		// A load by index reaches the scene on the next frame and never creates a
		// ProgressLoadingLevel object, as the last assertion checks.
		ProgressLoadingLevel.loadLevel(1);
		Host.Frame();
		ProgressLoadingLevel.loadLevel(0, true);
		Host.Frame();

		Assert.Equal(new[] { "ThemePark_main", "01_Start_scene" }, Host.Loads);
		Assert.Equal("01_Start_scene", Application.loadedLevelName);
		Assert.Null(UnityEngine.Object.FindObjectOfType<ProgressLoadingLevel>());
	}

	[Fact]
	public void ALevelByNameShowsTheBarWhileLoadingAsyncAndHidesIt()
	{
		// A load by name returns non-null and shows the bar at once; two frames later the scene is
		// loaded and the bar object remains, only hidden.
		Assert.NotNull(ProgressLoadingLevel.loadLevel("ThemePark_main"));
		Assert.True(ProgressLoadingLevel.progressBar.activeSelf);
		Host.Frames(2);
		Assert.Equal("ThemePark_main", Host.Loads.Last());
		Assert.True(ProgressLoadingLevel.progressBar != null);
		Assert.False(ProgressLoadingLevel.progressBar.activeSelf);

		// With true the call returns null and the bar stays hidden, yet the scene still loads a
		// frame later.
		Assert.Null(ProgressLoadingLevel.loadLevel("Garage", true));
		Assert.False(ProgressLoadingLevel.progressBar.activeSelf);
		Host.Frame();
		Assert.Equal("Garage", Host.Loads.Last());
	}

	[Fact]
	public void GoingBackLoadsThePreviousLevelOfTheStack()
	{
		// Three loads by name push three entries onto levelList.
		foreach (string level in new[] { "01_Start_scene", "ThemePark_main", "Garage" })
		{
			ProgressLoadingLevel.loadLevel(level);
			Host.Frame();
		}

		// Going back drops Garage and loads ThemePark_main, leaving two entries.
		ProgressLoadingLevel.loadPrevLevel();
		Host.Frame();
		Assert.Equal("ThemePark_main", Host.Loads.Last());
		Assert.Equal(new[] { "01_Start_scene", "ThemePark_main" }, Bar().levelList.Select(l => l.name));

		ProgressLoadingLevel.loadPrevLevel();
		// Two more calls before a frame use up the stack; the load then falls back to mainMenu and
		// a "no load stack" line is logged.
		ProgressLoadingLevel.loadPrevLevel();
		Host.Frame();
		Assert.Equal("mainMenu", Host.Loads.Last());
		Assert.Contains(Host.Log, line => line.Contains("no load stack"));
	}
}

public class ServicesEventLogTests
{
	public ServicesEventLogTests()
	{
		Host.Reset();
		GameServer.Stop();
		// GameServer is stopped and started again for each test, and Config.SERVER_URL takes the
		// address Start returns so the uploader posts there.
		Config.SERVER_URL = GameServer.Start();
		foreach (string file in Directory.GetFiles(Application.persistentDataPath, "profile_*"))
			File.Delete(file);
		ProfilePrefs.DestroyAll();
	}

	static void Until(Func<bool> done)
	{
		// Steps frames with a 5 ms sleep between, at most 400 times (about 2 s of sleeping), so
		// work finishing outside the frame loop has time to land; the test fails if done is still
		// false.
		for (int i = 0; i < 400 && !done(); i++) { Host.Frame(); Thread.Sleep(5); }
		Assert.True(done(), "not done in time");
	}

	static string LogEvents(int count)
	{
		for (int i = 0; i < count; i++)
			EventUploader.logEvent("MiniGame-TinCans : LevelIndex-" + (i + 10), false);
		return ProfilePrefs.GetString("AppEngineLogs");
	}

	[Fact]
	public void EventsAreUploadedOnceTheyPass255CharactersAndThenCleared()
	{
		// Nine events reach at least 255 characters; the logEvent call with true then leaves
		// AppEngineLogs exactly as it was.
		string events = LogEvents(9);
		EventUploader.logEvent("MiniGame-TinCans : LevelIndex-12", true);
		Assert.Equal(events, ProfilePrefs.GetString("AppEngineLogs"));
		Assert.True(events.Length >= 255);

		new GameObject("Scene").AddComponent<TriggerEventsTemp>();
		// The wait needs both one received post and the EventUploaderObject gone, since the
		// uploader removes itself when done.
		Until(() => GameServer.GameLogs.Count == 1 && GameObject.Find("EventUploaderObject") == null);

		Assert.Equal(events, GameServer.GameLogs[0]["AppEngineLogs"]);
		Assert.Equal("LinuxPlayer", GameServer.GameLogs[0]["platform"]);
		// After a successful upload the pref is emptied.
		Assert.Equal("", ProfilePrefs.GetString("AppEngineLogs"));
	}

	[Fact]
	public void FewEventsWaitAndAFailedUploadKeepsThem()
	{
		// Two events stay under 255 characters, so the trigger makes no uploader and logs "No
		// event to upload...".
		string events = LogEvents(2);
		new GameObject("Scene").AddComponent<TriggerEventsTemp>();
		Host.Frame();
		Assert.Null(GameObject.Find("EventUploaderObject"));
		Assert.Contains("No event to upload...", Host.Log);

		events = LogEvents(9);
		// Nine more events pass the threshold; with the server stopped, PushInfo still makes the
		// uploader at once, and when it is gone the failed post has left all eleven events in
		// place.
		GameServer.Stop();
		EventUploader.PushInfo();
		Assert.NotNull(GameObject.Find("EventUploaderObject"));
		Until(() => GameObject.Find("EventUploaderObject") == null);
		Assert.Equal(events, ProfilePrefs.GetString("AppEngineLogs"));
	}

	[Fact]
	public void PrefsDefaultsRegisterEachActionOnceAndCountsGoByPrefix()
	{
		PrefsDefaults defaults = new GameObject("Defaults").AddComponent<PrefsDefaults>();
		// Fields are set before the first frame so Start, run on Host.Frame, sees them; the
		// repeated "wheel" is registered once, giving "ride" 2 actions.
		defaults.category = "ride";
		defaults.tokins = new[] { "wheel", "coaster", "wheel" };
		Host.Frame();

		Assert.Equal(2, UserActions.ActionCount("ride"));
		Assert.Equal(1, UserActions.ActionCount("ride_wheel"));
		// ActionCount counts registered actions by name prefix and UserAccompleshedAction counts
		// done ones, so two "ride_wheel" calls still make 1.
		Assert.Equal(0, UserActions.UserAccompleshedAction("ride"));
		UserActions.UserAction("ride_wheel");
		UserActions.UserAction("ride_wheel");
		Assert.Equal(1, UserActions.UserAccompleshedAction("ride"));

		// Clean clears both the registered and the done actions.
		UserActions.Clean();
		Assert.Equal(0, UserActions.ActionCount("ride"));
		Assert.Equal(0, UserActions.UserAccompleshedAction("ride"));
	}
}
