/*
 * Exercises PRMGR and ProfilePrefs, which keep each profile slot in its own SQLite file, and the
 * SDNet calls that register, log in and sync slots with GameServer, a server started in the test
 * process whose Accounts and Profiles the tests read and edit directly. Every test begins with no
 * slot files and no current slot, so a first ProfilePrefs read or write makes slot 0 named
 * "Player". Restart destroys the PRMGR object so the next PRMGR.Instance reopens the files, which
 * is how tests check what was really saved. Network calls finish through callbacks or coroutines
 * that Until drives frame by frame.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Community.CsharpSqlite;
using UnityEngine;
using Xunit;

// Profiles and saves (PRMGR, ProfilePrefs on the slots' SQLite files) and the account and sync jobs against the
// server stand-in through SDNet.
public class ServicesProfileTests
{
	public ServicesProfileTests()
	{
		Host.Reset();
		// Objects of earlier tests (VCityPediaArticleManager, ProfilesUI) never leave ProfilePrefs' static events, and a
		// destroyed manager's serialize handler would make slot 0 on the next Create; a fresh start has no such handlers.
		foreach (string name in new[] { "ProfileInitialized", "ProfileSerialize", "ProfileCreated" })
		{
			// A field-like event's delegate is reachable as a private static field of the same
			// name.
			FieldInfo field = typeof(ProfilePrefs).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
			Delegate handlers = (Delegate)field.GetValue(null);
			if (handlers != null)
				field.SetValue(null, Delegate.Combine(Array.FindAll(handlers.GetInvocationList(), h => !(h.Target is UnityEngine.Object o) || o)));
		}
		GameServer.Stop();
		// Each test gets a restarted server, so no accounts or profiles carry over from earlier
		// tests.
		Config.SERVER_URL = GameServer.Start();
		foreach (string file in Directory.GetFiles(Application.persistentDataPath, "profile_*"))
			File.Delete(file);
		// The game's own wipe: every slot is empty and no slot is current.
		ProfilePrefs.DestroyAll();
	}

	/// <summary>
	/// Slot n lives in profile_&lt;n&gt;.sqlite, the pattern the constructor deletes; sync also
	/// writes a .md5 file beside it.
	/// </summary>
	static string SlotFile(int slot) { return Application.persistentDataPath + "/profile_" + slot + ".sqlite"; }

	static void Until(Func<bool> done)
	{
		// Same loop as in the scoring tests: up to 400 frames with 5 ms sleeps, then fail.
		for (int i = 0; i < 400 && !done(); i++) { Host.Frame(); Thread.Sleep(5); }
		Assert.True(done(), "no reply in time");
	}

	// Ends the manager as the app's end does (OnDestroy saves and closes the files); the next use opens them anew.
	static void Restart()
	{
		// Unity's Destroy takes effect at the end of the frame, so the Frame call is needed before
		// PRMGR.Instance is asked again.
		UnityEngine.Object.Destroy(PRMGR.Instance.gameObject);
		Host.Frame();
	}

	/// <summary>
	/// Runs ProfilesSync to the end and returns which callback fired; whatToDo, if given, is passed
	/// on for the case where both sides changed.
	/// </summary>
	static string Sync(int slot, PRMGR.Profile.WhatToDo whatToDo = null)
	{
		string result = null;
		PRMGR.Instance.ProfilesSync(slot, () => result = "succeed", () => result = "failed", whatToDo);
		Until(() => result != null);
		return result;
	}

	[Fact]
	public void PrefsAreKeptInTheSlotFileAndReadBackAfterARestart()
	{
		ProfilePrefs.SetInt("coins", 5);
		ProfilePrefs.SetFloat("volume", 0.5f);
		ProfilePrefs.SetString("hero", "Ali");
		// The first use made slot 0 for "Player".
		Assert.Equal(0, ProfilePrefs.ProfileIndex);
		Assert.Equal("Player", PRMGR.Instance.GetProfileName(0));
		// The current slot is also stored in Unity's PlayerPrefs, outside the slot files.
		Assert.Equal(0, PlayerPrefs.GetInt("profileIndex"));

		Restart();
		// Opening slot 0 after the restart reads the three values back from its file.
		ProfilePrefs.Open(0);

		Assert.Equal(5, ProfilePrefs.GetInt("coins"));
		Assert.Equal(0.5f, ProfilePrefs.GetFloat("volume"));
		Assert.Equal("Ali", ProfilePrefs.GetString("hero"));
	}

	[Fact]
	public void EachSlotKeepsItsOwnPrefsAndATakenSlotIsNotCreatedAgain()
	{
		ProfilePrefs.SetInt("k", 1);
		// Create switches to the new slot, whose prefs start empty, so k reads 0 there.
		ProfilePrefs.Create(1, "Bob");
		Assert.Equal(1, ProfilePrefs.ProfileIndex);
		Assert.Equal(0, ProfilePrefs.GetInt("k"));
		ProfilePrefs.SetInt("k", 2);

		ProfilePrefs.Open(0);
		Assert.Equal(1, ProfilePrefs.GetInt("k"));
		// Create on a taken slot does nothing: the current slot stays 0 and slot 1 keeps the name
		// Bob.
		ProfilePrefs.Create(1, "Eve");
		Assert.Equal(0, ProfilePrefs.ProfileIndex);
		Assert.Equal("Bob", PRMGR.Instance.GetProfileName(1));

		ProfilePrefs.Open(1);
		Assert.Equal(2, ProfilePrefs.GetInt("k"));
	}

	[Fact]
	public void ADeletedCurrentSlotFallsBackToTheFirstUsedSlot()
	{
		ProfilePrefs.Create(1, "Bob");
		ProfilePrefs.SetInt("k", 7);
		ProfilePrefs.Create(2, "Cy");
		// Slot 0 was never used here, so once slot 2 is deleted the current slot falls to 1 and k
		// reads its 7.
		PRMGR.Instance.DeleteProfile(2);

		Assert.Equal(7, ProfilePrefs.GetInt("k"));
		Assert.Equal(1, ProfilePrefs.ProfileIndex);
		Assert.Equal(1, PlayerPrefs.GetInt("profileIndex"));
	}

	[Fact]
	public void SlotNameScoreAndXpAreSavedAndDeleteEmptiesTheSlot()
	{
		PRMGR manager = PRMGR.Instance;
		manager.CreateProfile(1, "Bob");
		manager.UpdateProfile(1, "Rob");
		manager.SetProfileScore(1, 12.5f);
		manager.SetProfileXp(1, 4);
		// Naming an empty slot does not fill it: after the restart slot 2 is still empty with an
		// empty name.
		manager.SetProfileName(2, "Nobody");
		string uuid = manager.GetProfileUUID(1);

		Restart();
		Assert.Equal("Rob", PRMGR.Instance.GetProfileName(1));
		Assert.Equal(12.5f, PRMGR.Instance.GetProfileScore(1));
		Assert.Equal(4, PRMGR.Instance.GetProfileXp(1));
		Assert.Equal(uuid, PRMGR.Instance.GetProfileUUID(1));
		Assert.True(PRMGR.Instance.IsProfileEmpty(2));
		Assert.Equal("", PRMGR.Instance.GetProfileName(2));

		// Deleting also resets score and XP to 0, as the checks after the restart show.
		PRMGR.Instance.DeleteProfile(1);
		Restart();
		Assert.True(PRMGR.Instance.IsProfileEmpty(1));
		Assert.Equal(0f, PRMGR.Instance.GetProfileScore(1));
		Assert.Equal(0, PRMGR.Instance.GetProfileXp(1));
	}

	[Fact]
	public void AVersionOneSaveIsBroughtUpToDate()
	{
		// Restart first so the next PRMGR.Instance opens the hand-made file rather than slots
		// already loaded.
		Restart();
		File.Delete(SlotFile(1));
		SQLiteDatabase old = new SQLiteDatabase(SlotFile(1));
		// This version 1 info table has no xp column; opening it must upgrade the file so
		// GetProfileXp reads 0 and a set XP survives a restart.
		old.ExecuteNonQuery("CREATE TABLE version( version INT ); INSERT INTO version(version) VALUES (1);" +
			"CREATE TABLE info( uuid VARCHAR(64), empty INT, score FLOAT, name VARCHAR(64), prefs TEXT, login VARCHAR(255) );" +
			"INSERT INTO info VALUES ('old-uuid', 0, 7.5, 'Old', '', '');");
		old.CloseDatabase();

		PRMGR manager = PRMGR.Instance;
		Assert.Equal("Old", manager.GetProfileName(1));
		Assert.Equal(7.5f, manager.GetProfileScore(1));
		Assert.Equal(0, manager.GetProfileXp(1));
		manager.PushProfileScore(1, "level1", 3f);
		manager.SetProfileXp(1, 9);

		Restart();
		Assert.Equal(9, PRMGR.Instance.GetProfileXp(1));
	}

	[Fact]
	public void VersionCheckAnswersAndALoginRegistersOnlyOnce()
	{
		// code starts at NETWORK_ERROR, so a callback that never set it would fail the OK check.
		SDNet.ReturnCode code = SDNet.ReturnCode.NETWORK_ERROR;
		string text = null;
		SDNet.Instance.StartCoroutine(SDNet.Instance.VersionCheck((c, t, b) => { code = c; text = t; }));
		Until(() => text != null);
		Assert.Equal(SDNet.ReturnCode.OK, code);
		Assert.Equal(SDNet.VER, text);

		text = null;
		SDNet.Instance.StartCoroutine(SDNet.Instance.Register((c, t, b) => { code = c; text = t; }, "bob", "pw", "Bob"));
		Until(() => text != null);
		Assert.Equal(SDNet.ReturnCode.SUCCESS, code);
		Assert.Equal("pw", GameServer.Accounts["bob"].password);

		text = null;
		// A second Register with the same login fails with RegisterLoginExists and leaves the
		// first password in place.
		SDNet.Instance.StartCoroutine(SDNet.Instance.Register((c, t, b) => { code = c; text = t; }, "bob", "other", "Rob"));
		Until(() => text != null);
		Assert.Equal(SDNet.ReturnCode.FAILED, code);
		Assert.Equal("RegisterLoginExists", text);
	}

	[Fact]
	public void LoginLinksTheSlotToTheAccountAndUnregisterUndoesIt()
	{
		// Any ProfilePrefs read makes slot 0, giving it a UUID to link.
		ProfilePrefs.GetInt("any");
		string uuid = PRMGR.Instance.GetProfileUUID(0);
		GameServer.Accounts["bob"] = new GameServer.Account { login = "bob", password = "pw", name = "Bob" };
		string ok = null, failed = null;

		// A wrong password calls the failure callback and records LoginFailed as the slot's
		// progress status.
		PRMGR.Instance.LoginProfile(0, "bob", "wrong", r => ok = r, r => failed = r);
		Until(() => failed != null);
		Assert.Equal("LoginFailed", PRMGR.Instance.GetProfileLoginProgressStatus(0));
		Assert.False(PRMGR.Instance.IsProfileLogged(0));

		PRMGR.Instance.LoginProfile(0, "bob", "pw", r => ok = r, r => failed = r);
		Until(() => ok != null);
		// Success passes "login,uuid" to the callback, renames the slot to the login and stores
		// the slot's UUID on the server account.
		Assert.Equal("bob," + uuid, ok);
		Assert.True(PRMGR.Instance.IsProfileLogged(0));
		Assert.Equal("bob", PRMGR.Instance.GetProfileLoginStatus(0));
		Assert.Equal("bob", PRMGR.Instance.GetProfileName(0));
		Assert.Equal(uuid, GameServer.Accounts["bob"].uuid);

		bool? undone = null;
		// Undoing clears the account's uuid on the server and the slot's logged state.
		PRMGR.Instance.UndoLoginProfile(0, s => undone = s);
		Until(() => undone != null);
		Assert.True(undone);
		Assert.False(PRMGR.Instance.IsProfileLogged(0));
		Assert.Null(GameServer.Accounts["bob"].uuid);
	}

	[Fact]
	public void SyncCreatesTheServerRecordThenUploadsOnlyLocalChanges()
	{
		ProfilePrefs.SetInt("coins", 3);
		ProfilePrefs.Save();
		string uuid = PRMGR.Instance.GetProfileUUID(0);

		// The first sync creates the server record with the whole slot file and writes its md5
		// beside the file.
		Assert.Equal("succeed", Sync(0));
		GameServer.Profile stored = GameServer.Profiles[uuid];
		Assert.Equal("Player", stored.name);
		Assert.Equal(File.ReadAllBytes(SlotFile(0)), stored.data);
		string md5 = stored.md5;
		Assert.Equal(md5, File.ReadAllText(SlotFile(0) + ".md5"));

		// With no change on either side the record object and md5 stay as they were.
		Assert.Equal("succeed", Sync(0));
		Assert.Same(stored, GameServer.Profiles[uuid]);
		Assert.Equal(md5, stored.md5);

		PRMGR.Instance.SetProfileScore(0, 42f);
		// A local score change makes the next sync upload the score, the file and a new md5.
		Assert.Equal("succeed", Sync(0));
		Assert.Equal(42.0, stored.score);
		Assert.Equal(File.ReadAllBytes(SlotFile(0)), stored.data);
		Assert.NotEqual(md5, stored.md5);
	}

	[Fact]
	public void AChangeOnTheServerOnlyIsDownloadedAndReloadsThePrefs()
	{
		// Slot 1 gets coins 9, then Create makes slot 0 current again; both slots are synced.
		ProfilePrefs.Create(1, "Bob");
		ProfilePrefs.SetInt("coins", 9);
		ProfilePrefs.Create(0, "Player");
		Assert.Equal("succeed", Sync(1));
		Assert.Equal("succeed", Sync(0));
		GameServer.Profile bob = GameServer.Profiles[PRMGR.Instance.GetProfileUUID(1)];
		GameServer.Profile player = GameServer.Profiles[PRMGR.Instance.GetProfileUUID(0)];
		// Slot 0's server record gets Bob's bytes and another md5 with no local change, so the
		// next sync downloads them and reloads name and prefs.
		player.data = bob.data;
		player.md5 = "changed-elsewhere";

		Assert.Equal("succeed", Sync(0));

		Assert.Equal("Bob", PRMGR.Instance.GetProfileName(0));
		Assert.Equal(9, ProfilePrefs.GetInt("coins"));
		Assert.Equal(bob.data, File.ReadAllBytes(SlotFile(0)));
	}

	[Fact]
	public void AChangeOnBothSidesIsLeftToTheUserWhoMayUploadTheLocalSave()
	{
		ProfilePrefs.GetInt("any");
		string uuid = PRMGR.Instance.GetProfileUUID(0);
		Assert.Equal("succeed", Sync(0));
		GameServer.Profiles[uuid].md5 = "changed-elsewhere";
		// Both the server md5 and the local score change, so ProfilesSync calls the choice
		// callback and neither result callback until a choice is made.
		PRMGR.Instance.SetProfileScore(0, 50f);

		PRMGR.Profile.UserChoice choice = null;
		string result = null;
		PRMGR.Instance.ProfilesSync(0, () => result = "succeed", () => result = "failed", c => choice = c);
		Until(() => choice != null);
		Assert.Null(result);
		Assert.Equal("changed-elsewhere", choice.Reply.md5);

		// UploadLocal sends the local save with score 50, and the local .md5 file then matches the
		// server's.
		choice.UploadLocal();
		Until(() => result != null);
		Assert.Equal("succeed", result);
		Assert.Equal(50.0, GameServer.Profiles[uuid].score);
		Assert.Equal(GameServer.Profiles[uuid].md5, File.ReadAllText(SlotFile(0) + ".md5"));
	}

	[Fact]
	public void SyncFailsForABadSlotAFailedDownloadAndAGoneServer()
	{
		string result = null;
		// A slot outside the range fails at once, before any frame.
		PRMGR.Instance.ProfilesSync(5, () => result = "succeed", () => result = "failed");
		Assert.Equal("failed", result);

		ProfilePrefs.GetInt("any");
		string uuid = PRMGR.Instance.GetProfileUUID(0);
		Assert.Equal("succeed", Sync(0));
		// A change on the server whose download then fails: the slot stays open for its setters.
		GameServer.Profiles[uuid].md5 = "changed-elsewhere";
		GameServer.Profiles[uuid].data = null;
		Assert.Equal("failed", Sync(0));
		// The score set after the failed sync is written and survives a restart.
		PRMGR.Instance.SetProfileScore(0, 5f);
		Restart();
		Assert.Equal(5f, PRMGR.Instance.GetProfileScore(0));

		// With the server stopped the sync ends in the failure callback.
		GameServer.Stop();
		Assert.Equal("failed", Sync(0));
	}
}
