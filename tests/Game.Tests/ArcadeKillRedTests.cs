/*
 * Plays the KillRed puzzle. Clicking a blue block removes it and scores, and red balls falling
 * into the hole win the level once all its reds are in. A good ball in the hole loses the level,
 * and so does having no block left. Further tests cover picking a level from the saved option,
 * menu tiles that unlock with the saved level, the result buttons and the splash. BuildLevel
 * assembles one level from a prefab and a LevelGroup, and the constructor clears prefs and the
 * mini-game record so one test's progress cannot reach the next.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeKillRedTests
{
	public ArcadeKillRedTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.Reset(MiniGameScoreHandler.KillRed, 0);
	}

	// A level prefab with one clickable blue block and the given red balls, built by KillRed_LevelManager.
	static void BuildLevel(int reds, params string[] redNames)
	{
		// The block and reds are parented to the level prefab and are later looked up by their
		// plain names, since Unity adds "(Clone)" only to the root of an instance.
		GameObject prefab = (GameObject)Host.Placeholder(typeof(GameObject), "Level");
		GameObject block = new GameObject("Block", typeof(BoxCollider), typeof(AudioSource), typeof(click)) { tag = "blue" };
		block.transform.parent = prefab.transform;
		foreach (string n in redNames) new GameObject(n, typeof(SphereCollider)) { tag = "bad" }.transform.parent = prefab.transform;
		// reds is how many red balls of this level must reach the hole for a win; the level option
		// test uses a level that needs two.
		Make<KillRed_LevelManager>("LevelManager", m => m.Levels = new[] { new KillRed_LevelManager.LevelGroup { LevelPrefab = prefab, reds = reds } });
		Make<ae>("Hole", h => h.gameObject.AddComponent<AudioSource>());
		Make<EndIfHopeless>("Ground");
	}

	[Fact]
	public void ClickingABlockScoresAndEveryRedInTheHoleWins()
	{
		BuildLevel(1, "Red");
		Host.Frame();
		// One blue block is counted after start. A click removes it within ten frames and adds 100
		// to the score.
		Assert.Equal(1, KillRed.BlueCount);

		Host.Message("Block", "OnMouseDown");
		Host.Frames(10);
		Assert.Null(GameObject.Find("Block"));
		Assert.Equal(0, KillRed.BlueCount);
		Assert.Equal(100, CurrentMiniGame.Score);

		Host.Message("Hole", "OnTriggerEnter", GameObject.Find("Red").collider);
		// The win is not immediate: the round is not finished 30 frames after the red falls, but
		// is finished and won by 70, and the red itself is destroyed.
		Host.Frames(30);
		Assert.False(CurrentMiniGame.Finished);
		Host.Frames(40);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
		Assert.Null(GameObject.Find("Red"));
	}

	[Fact]
	public void AGoodBallInTheHoleLosesAndEndsClicksAndReds()
	{
		BuildLevel(1, "Red");
		new GameObject("Blue ball", typeof(SphereCollider)) { tag = "good" };
		Host.Frame();

		// The good ball goes in first, so the red and the click after it change nothing. The round
		// ends lost, the score stays 0 and the block remains, while ProfilePrefs holds 1 under
		// redCount.
		Host.Message("Hole", "OnTriggerEnter", GameObject.Find("Blue ball").collider);
		Host.Message("Hole", "OnTriggerEnter", GameObject.Find("Red").collider);
		Host.Message("Block", "OnMouseDown");
		Host.Frames(80);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
		Assert.Equal(1, ProfilePrefs.GetInt("redCount"));
		Assert.Equal(0, CurrentMiniGame.Score);
		Assert.NotNull(GameObject.Find("Block"));
	}

	[Fact]
	public void TheSavedLevelOptionPicksTheLevelAndAllItsRedsMustFall()
	{
		// An option of 2 picks the second of the two levels, so the option counts from 1. Only
		// Second(Clone) is built, during Make itself and before any frame.
		ProfilePrefs.SetInt("KillRed_LevelOptsInt", 2);
		GameObject first = (GameObject)Host.Placeholder(typeof(GameObject), "First"), second = (GameObject)Host.Placeholder(typeof(GameObject), "Second");
		Make<KillRed_LevelManager>("LevelManager", m => m.Levels = new[] { new KillRed_LevelManager.LevelGroup { LevelPrefab = first }, new KillRed_LevelManager.LevelGroup { LevelPrefab = second, reds = 2 } });
		Make<ae>("Hole", h => h.gameObject.AddComponent<AudioSource>());
		Assert.NotNull(GameObject.Find("Second(Clone)"));
		Assert.Null(GameObject.Find("First(Clone)"));

		// This level needs two reds: one is not enough after 100 frames, and the second brings the
		// win.
		Host.Message("Hole", "OnTriggerEnter", new GameObject("Red 1", typeof(SphereCollider)) { tag = "bad" }.collider);
		Host.Frames(100);
		Assert.False(CurrentMiniGame.Finished);
		Host.Message("Hole", "OnTriggerEnter", new GameObject("Red 2", typeof(SphereCollider)) { tag = "bad" }.collider);
		Host.Frames(100);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void WithNoBlockLeftTheRoundIsLostAfterMaxTimeAndTwoSeconds()
	{
		GameObject block = new GameObject("Block") { tag = "blue" };
		Make<EndIfHopeless>("Ground");
		// While a blue-tagged object exists the round never ends, even after 250 frames. Once it
		// is destroyed the round ends lost, after more than 200 and at most 220 frames.
		Host.Frames(250);
		Assert.False(CurrentMiniGame.Finished);

		UnityEngine.Object.Destroy(block);
		Host.Frames(200);
		Assert.False(CurrentMiniGame.Finished);
		Host.Frames(20);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	[Fact]
	public void UnlockedTilesOpenTheirSceneLockedOnesDoNot()
	{
		Texture locked = new Texture(), open1 = new Texture(), open2 = new Texture();
		Transform[] tiles = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Each tile is named after its scene and starts with the locked texture.
			ad tile = Make<ad>("killred_level_0" + (i + 1), t => t.@lock = locked);
			tile.gameObject.AddComponent<MeshRenderer>().material.mainTexture = locked;
			tiles[i] = tile.transform;
		}
		// A saved level of 1 opens the first two tiles, so tile 2 shows textures[1] (open2) and
		// tile 3 stays locked. A click on tile 3 loads nothing, and a click on tile 2 loads the
		// scene named like the tile.
		ProfilePrefs.SetInt("killredlevel", 1);
		Make<scenes>("Menu", s => { s.cube = tiles; s.textures = new[] { open1, open2, open1 }; });
		Host.Frame();
		Assert.Same(open2, tiles[1].renderer.material.mainTexture);
		Assert.Same(locked, tiles[2].renderer.material.mainTexture);

		Host.Message("killred_level_03", "OnMouseDown");
		Host.Frame();
		Assert.Empty(Host.Loads);
		Host.Message("killred_level_02", "OnMouseDown");
		Host.Frame();
		Assert.Equal(new[] { "killred_level_02" }, Host.Loads);

	}

	[Fact]
	public void NewGameRelocksAndResultButtonsOpenTheNextLevelRestartOrTheMenu()
	{
		// The loads below walk this list: New game resets the saved level to 0 and opens
		// killred-Menu, Next goes from killred_level_07 to killred_level_08, Restart loads 08
		// again and Menu returns to killred-Menu.
		Host.Scenes = new[] { "killred-Menu", "killred_level_07", "killred_level_08" };
		ProfilePrefs.SetInt("killredlevel", 4);
		Make<startnewgame>("New game", b => b.gameObject.AddComponent<GUIText>());
		Host.Message("New game", "OnMouseDown");
		Host.Frame();
		Assert.Equal(0, ProfilePrefs.GetInt("killredlevel"));
		// The test opens level 7 itself so the Next button has a current level to move on from.
		Application.LoadLevel("killred_level_07");
		Host.Frame();

		Make<nextlevel>("Next", b => b.gameObject.AddComponent<GUITexture>());
		Host.Message("Next", "OnMouseDown");
		Host.Frame();
		Make<ah>("Restart", b => b.gameObject.AddComponent<GUITexture>());
		Host.Message("Restart", "OnMouseDown");
		Host.Frame();
		Make<ai>("Menu", b => b.gameObject.AddComponent<GUITexture>());
		Host.Message("Menu", "OnMouseDown");
		Host.Frame();
		Assert.Equal(new[] { "killred-Menu", "killred_level_07", "killred_level_08", "killred_level_08", "killred-Menu" }, Host.Loads);
	}

	[Fact]
	public void TheSplashFadesInAndOutThenOpensSceneOne()
	{
		Make<tk>("Logo", t => t.gameObject.AddComponent<MeshRenderer>());
		// Nothing loads for more than 90 frames, and the first load, "#1", has happened by 110.
		Host.Frames(90);
		Assert.Empty(Host.Loads);
		Host.Frames(20);
		Assert.Equal("#1", Host.Loads[0]);
	}
}
