/*
 * The tests stand up the ad, analytics and Tapjoy components as the start scene would, and read
 * their outcomes from Host.Log and Host.Loads, since no ad network answers. The constructor also
 * clears the IMGUI event and keyboard focus that the GUIAU tests depend on. The SQLite action is
 * called directly and checked against the file it wrote, and GUIAU controls are drawn within a
 * frame and compared through Host.Controls.
 */
using System.IO;
using System.Linq;
using Community.CsharpSqlite;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

// The shell's services: ads with their fallbacks (none is ever available), Tapjoy, the Flurry session; the SQLite
// self-test action; the log viewer and the Arabic-shaped GUI wrappers.
public class ShellServicesTests : System.IDisposable
{
	public ShellServicesTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		// A new event and focus 0 make sure every text field starts unfocused, with no key
		// pending.
		Event.current = new Event();
		GUIUtility.keyboardControl = 0;
	}

	// The SDKs' events are static: what a test made is taken down as a scene unload would, so no handler outlives it.
	public void Dispose()
	{
		foreach (GameObject g in Object.FindObjectsOfType(typeof(GameObject))) Object.DestroyImmediate(g);
	}

	// The start scene's ad services: the AdManager, Tapjoy's manager and its video placement.
	static AdManager Ads()
	{
		// Tapjoy's manager and its video placement share one object, and the frame runs their
		// start-up along with the AdManager's.
		AdManager ads = new GameObject("AdManager").AddComponent<AdManager>();
		new GameObject("Tapjoy", typeof(TapjoyManager), typeof(ShowTJVideoAd));
		Host.Frame();
		return ads;
	}

	[Fact]
	public void WithNoAdAvailableTheAdManagerFallsBackToTapjoy()
	{
		AdManager ads = Ads();
		Assert.Equal(ads, AdManager.Instance);
		// The connect is reported by hand; the placement request that follows fails as not
		// available.
		TapjoyManager.instance.HandleConnectSuccess();
		Assert.Contains("TJ: Request for FirstLaunch has failed because: not available", Host.Log);

		// With no other ad loaded, ShowAd falls through to Tapjoy's direct-play video, and there
		// is none to show.
		ads.ShowAd();
		Assert.Contains("TJ: No Direct play video to show.", Host.Log);
		Assert.True(TapjoyManager.instance.isConnected);
	}

	[Fact]
	public void TheCharacterSelectionButtonAsksForAnAdAndStillLoads()
	{
		Ads();
		TapjoyManager.instance.HandleConnectSuccess();
		new GameObject("Button").AddComponent<LoadSceneBtnCmd>().Scene = SceneDatabase.Scenes.CharacterSelection;
		Host.Frame();
		Host.Message("Button", "LoadScene");
		Host.Frame();

		Assert.Contains("TJ: No Direct play video to show.", Host.Log);
		Assert.Equal(new[] { "CharacterSelectionScene" }, Host.Loads);
		// A UnityEngine.Object converts to true only while it is not destroyed, so the AdManager
		// outlived the load.
		Assert.True(AdManager.Instance);
	}

	[Fact]
	public void AnAdColonyAdIsPlayedUntilItsRewardIsGranted()
	{
		AdManager ads = Ads();
		TapjoyManager.instance.HandleConnectSuccess();
		// Once an AdColony interstitial has been handed over, the next ShowAd plays it. After the
		// reward is granted, ShowAd goes back to Tapjoy, so the AdColony line is logged just once.
		ads.SendMessage("OnRequestInterstitial", new AdColony.InterstitialAd());
		ads.ShowAd();
		Assert.Contains("Play AdColonyAd", Host.Log);
		Assert.DoesNotContain("TJ: No Direct play video to show.", Host.Log);

		ads.OnRewardGranted("zone", true, "coins", 1);
		ads.ShowAd();
		Assert.Single(Host.Log, "Play AdColonyAd");
		Assert.Contains("TJ: No Direct play video to show.", Host.Log);
	}

	[Fact]
	public void ARemovedTapjoyPlacementNoLongerHearsResults()
	{
		// The first placement is destroyed and a frame passes; the failure from the second
		// placement's preload is logged once, so the destroyed one no longer handles results.
		GameObject first = new GameObject("Tapjoy", typeof(ShowTJVideoAd));
		Object.Destroy(first);
		Host.Frame();
		new GameObject("Tapjoy", typeof(ShowTJVideoAd));
		ShowTJVideoAd.instance.PreloadDirectPlay();

		Assert.Single(Host.Log, "TJ: HandlePlacementRequestFailure");
	}

	[Fact]
	public void TheFlurrySessionStartsOncePerRun()
	{
		// The private static flag outlives test instances, so it is reset by reflection; two
		// components woken in the same frame then log the initialization once.
		typeof(InitializeFlurry).GetField("isInitialized", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		new GameObject("Flurry").AddComponent<InitializeFlurry>();
		new GameObject("Flurry").AddComponent<InitializeFlurry>();
		Host.Frame();

		Assert.Single(Host.Log, "Flurry Android: Initialized...");
		Assert.Contains("Flurry: no analytics service, session not started", Host.Log);
	}

	[Fact]
	public void SQLiteTestWritesAndReadsBackItsUnicodeString()
	{
		// OnEnter runs the action without any PlayMaker FSM, and log is given an FsmString so its
		// result can be read.
		SQLiteTest test = new SQLiteTest { log = new FsmString() };
		test.OnEnter();

		// The test reopens the database file the action wrote and reads the stored row back.
		string file = Application.temporaryCachePath + "/test.db";
		Assert.Equal("pass the test db:" + file, test.log.Value);
		Assert.True(test.Finished);
		Sqlite3.sqlite3 db = null;
		Sqlite3.Vdbe row = null;
		Sqlite3.sqlite3_open(file, ref db);
		Sqlite3.sqlite3_prepare_v2(db, "SELECT value FROM test_strings;", -1, ref row, 0);
		Assert.Equal(Sqlite3.SQLITE_ROW, Sqlite3.sqlite3_step(row));
		// The expected text mixes Latin, Cyrillic and Arabic, so this checks that non-ASCII
		// characters survive the write and the read.
		Assert.Equal("test string фывф شسيشيشسييص", Sqlite3.sqlite3_column_text(row, 0));
		Sqlite3.sqlite3_finalize(row);
		Sqlite3.sqlite3_close(db);
	}

	[Fact]
	public void SQLiteTestReportsAFailureAndStillFinishes()
	{
		string file = Application.temporaryCachePath + "/test.db";
		// A directory in place of the database file makes the action fail; it logs the exception
		// and still finishes, and the finally block removes the directory.
		File.Delete(file);
		Directory.CreateDirectory(file);
		try
		{
			SQLiteTest test = new SQLiteTest { log = new FsmString() };
			test.OnEnter();

			Assert.StartsWith("fail the test with exception:", test.log.Value);
			Assert.True(test.Finished);
		}
		finally { Directory.Delete(file); }
	}

	[Fact]
	public void ReporterGUIShowsTheLogItsReporterCollected()
	{
		// A message logged before the Reporter exists is not shown; a warning logged afterwards is
		// shown with a "Warning: " prefix, and no error is logged.
		Debug.Log("before the reporter");
		new GameObject("Reporter", typeof(Reporter), typeof(ReporterGUI));
		Host.Frame();
		Debug.LogWarning("low on coins");
		Host.Frame();
		Assert.True(Scene.Shows("Warning: low on coins"));
		Assert.False(Scene.Shows("before the reporter"));
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Error"));

		// Without a Reporter beside it, ReporterGUI's OnGUI ends in a NullReferenceException,
		// which Host.Log records as an error.
		new GameObject("Lonely", typeof(ReporterGUI));
		Host.Frame();
		Assert.Contains(Host.Log, l => l.StartsWith("Error: NullReferenceException") && l.Contains("ReporterGUI.OnGUI"));
	}

	[Fact]
	public void GUIAUDrawsItsControlsWithTheShapedText()
	{
		// The frame comes before drawing; each control adds one entry to Host.Controls in call
		// order, with the text it was given.
		Host.Frame();
		GUIAU.Label("مرحبا");
		GUIAU.Box("صندوق");
		GUIAU.Button("ابدأ");
		GUIAU.Toggle(false, "صوت");
		GUIAU.GLabel(new Rect(0, 0, 10, 10), "عنوان", GUI.skin.label);

		Assert.Equal(new[] { "مرحبا", "صندوق", "ابدأ", "صوت", "عنوان" }, Host.Controls.Select(c => c.text));
	}

	[Fact]
	public void AGUIAUTextFieldTakesTypedCharactersOnlyWhenFocusedAndKeepsItsLength()
	{
		Host.Frame();
		// While unfocused, the field ignores the typed key. With keyboardControl 1, the 'x' is
		// placed before the text and GUI.changed is set.
		Event.current = new Event { type = EventType.KeyDown, character = 'x' };
		Assert.Equal("اسم", GUIAU.TextField("اسم"));

		Host.Frame();
		GUIUtility.keyboardControl = 1;
		Event.current = new Event { type = EventType.KeyDown, character = 'x' };
		GUI.changed = false;
		Assert.Equal("xاسم", GUIAU.TextField("اسم"));
		Assert.True(GUI.changed);

		GUIUtility.keyboardControl = 0;
		Host.Frame();
		// A maximum length of 2 cuts "abc" down to "ab".
		Assert.Equal("ab", GUIAU.TextField("abc", 2));
	}

	[Fact]
	public void AFocusedGUIAUTextFieldDrawsItsTextWithTheCursor()
	{
		Host.Frame();
		GUIUtility.keyboardControl = 1;
		// A focused text area records a single textfield control that shows its text.
		GUIAU.TextArea("سطر");

		Assert.Equal("[textfield] سطر", Host.Controls.Single().ToString());
	}
}
