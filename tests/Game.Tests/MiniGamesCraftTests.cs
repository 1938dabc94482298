/*
 * Tests the quieter mini-games and the shared menu helpers on the same Host harness: each builds
 * its objects, then clicks, drags, swipes or sends messages and checks the textures, transforms,
 * stored preferences, scene loads and CurrentMiniGame state that result. The constructor resets
 * Host, ProfilePrefs and the shared statics and makes the main camera. Button places clickable
 * boxes in the plane z 0, and ClickOn and Drag reach them by projecting world points through that
 * camera. Stored preferences choose levels and setups where a game reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

// The quieter mini-games and the shared helpers: colouring, jigsaw, bows and arrows, RuinRun, path following,
// Destroyer, TouchDiver's setups, the back/restart/pause buttons and SetupController's level over.
public class MiniGamesCraftTests
{
	/// <summary>
	/// The camera every click is projected through, so moving it shifts where clicks land.
	/// </summary>
	readonly Camera cam;

	public MiniGamesCraftTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.ScoreFactor = 1f;
		MiniGameScoreHandler.OneStarScore = 30;
		CurrentMiniGame.score = 0;
		CurrentMiniGame.Finished = CurrentMiniGame.Won = false;
		Time.timeScale = 1f;
		cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.camera;
		cam.transform.position = new Vector3(0f, 1f, -10f);
	}

	/// <summary>
	/// A box with a collider and renderer at (x, y, 0); the colouring tests click it by that world
	/// point.
	/// </summary>
	static GameObject Button(string name, float x, float y)
	{
		GameObject g = new GameObject(name, typeof(BoxCollider), typeof(MeshRenderer));
		g.transform.position = new Vector3(x, y, 0f);
		return g;
	}

	/// <summary>
	/// Clicks the screen point that the world position projects to in the main camera.
	/// </summary>
	void ClickOn(Vector3 world) { MouseClick(cam, world); }

	// ---- Colouring: swatches, brushes and the draw/fill buttons are clicked with the mouse; the picture is
	// painted where it is clicked; the next picture is asked for by name.
	static Texture2D LinePicture(string name, int size)
	{
		// A square texture with a black vertical line in column size/2 (column 8 for 16), so a
		// fill on one side stops at it.
		Texture2D t = new Texture2D(size, size, TextureFormat.ARGB32, false) { name = name };
		for (int y = 0; y < size; y++) t.SetPixel(size / 2, y, Color.black);
		return t;
	}

	[Fact]
	public void ColoringPicksColourAndBrushDrawsAndFillsThePictureThenLoadsTheNext()
	{
		Color[] colors = { Color.red, Color.green, Color.blue };
		// Swatches at x 2, 4, 6 and brushes at x 2, 4, 6, 8; swatch k picks colors[k-1].
		for (int k = 1; k <= 3; k++) Button("Color-" + k, 2f * k, 5f);
		for (int k = 1; k <= 4; k++) Button("Brush-" + k, 2f * k, -3f);
		Button("Draw", -5f, 4f);
		Button("Fill", -5f, -2f);
		Button("Cube", 5f, 1f);
		CPKPicture picture = Button("Picture", 0f, 1f).AddComponent<CPKPicture>();
		// The picture spans x -2 to 2 and y -1 to 3, so clicks map onto its 16 columns by
		// quarters: x -1 is column 4 and x 1 is column 12.
		picture.transform.localScale = new Vector3(4f, 4f, 1f);
		foreach (string layer in new[] { "Fill Layer 1", "Fill Layer 2", "Draw Layer", "Lines" }) new GameObject(layer).transform.parent = picture.transform;
		Texture2D first = LinePicture("Castle", 16);
		// nextPicture makes Castle load first.
		CApplication app = Make<CApplication>("App", a => { a.picture = picture; a.colors = colors; a.textures = new[] { first, LinePicture("Ship", 8) }; a.nextPicture = first; });
		app.gameObject.AddComponent<AudioSource>();
		Host.Frames(2);
		// After two frames the picture is loaded and white away from the line.
		Assert.True(picture.loaded);
		Assert.Equal(Color.white, picture.texture.GetPixel(2, 2));

		// The green swatch, then Brush-1, expected to give size 8.
		ClickOn(new Vector3(4f, 5f, 0f));
		ClickOn(new Vector3(2f, -3f, 0f));
		Assert.Equal(Color.green, picture.brushColor);
		Assert.Equal(8, picture.brushSize);
		// A draw click at (-1, 1) paints column 4 on row 8, left of the line; column 12 stays
		// white.
		ClickOn(new Vector3(-1f, 1f, 0f));
		Assert.Equal(Color.green, picture.texture.GetPixel(4, 8));
		Assert.Equal(Color.white, picture.texture.GetPixel(12, 8));

		// Fill mode, blue, then a click at (1, 0), column 12 row 4, fills the right of the line:
		// rows 8 and 0 turn blue there, while the line and the green stroke keep their colours.
		ClickOn(new Vector3(-5f, -2f, 0f));
		ClickOn(new Vector3(6f, 5f, 0f));
		ClickOn(new Vector3(1f, 0f, 0f));
		Assert.Equal(CPKPicture.CPKColouringType.FILL, picture.type);
		Assert.Equal(Color.blue, picture.texture.GetPixel(12, 8));
		Assert.Equal(Color.blue, picture.texture.GetPixel(15, 0));
		Assert.Equal(Color.black, picture.texture.GetPixel(8, 8));
		Assert.Equal(Color.green, picture.texture.GetPixel(4, 8));
		// The Cube button puts the painted texture on the cube.
		ClickOn(new Vector3(5f, 1f, 0f));
		Assert.Same(picture.texture, GameObject.Find("Cube").renderer.material.mainTexture);

		// The lower-case name still finds Ship; its 8-pixel width shows after two frames and the
		// Lines layer is still there.
		app.SendMessage("loadPicture", "ship");
		Host.Frames(2);
		Assert.Equal(8, picture.texture.width);
		Assert.True(GameObject.Find("Picture/Lines"));
	}

	[Fact]
	public void ColoringKeepsThePictureOnAnUnknownNameOrWhilePaused()
	{
		CPKPicture picture = Button("Picture", 0f, 1f).AddComponent<CPKPicture>();
		foreach (string button in new[] { "Draw", "Fill", "Cube", "Brush-3" }) Button(button, 9f, 9f);
		CApplication app = Make<CApplication>("App", a => { a.picture = picture; a.colors = new Color[0]; a.textures = new[] { LinePicture("Ship", 8) }; });
		app.gameObject.AddComponent<AudioSource>();
		Host.Frame();
		// With no colours given the brush starts grey.
		Assert.Equal(Color.gray, picture.brushColor);

		// Castle is not among the textures and logs "Wrong Texture Name"; Ship is then asked for
		// at half time speed, and the picture stays unloaded.
		app.loadPicture("Castle");
		Time.timeScale = 0.5f;
		app.loadPicture("Ship");
		Host.Frame();
		Assert.False(picture.loaded);
		Assert.Contains(Host.Log, l => l.Contains("Wrong Texture Name"));
	}

	// The thumbnails "Picture-k" stand in a column at the left from the start; a click on one loads its picture at its ratio.
	[Fact]
	public void ColoringListsThePicturesAndAThumbnailClickLoadsThatPicture()
	{
		CPKPicture picture = Button("Picture", 0f, 1f).AddComponent<CPKPicture>();
		foreach (string layer in new[] { "Fill Layer 1", "Fill Layer 2", "Draw Layer", "Lines" }) new GameObject(layer).transform.parent = picture.transform;
		foreach (string button in new[] { "Draw", "Fill", "Cube", "Brush-3" }) Button(button, 9f, 9f);
		Texture2D ship = new Texture2D(16, 8, TextureFormat.ARGB32, false) { name = "Ship" };
		CApplication app = Make<CApplication>("App", a => { a.picture = picture; a.colors = new Color[0]; a.textures = new[] { LinePicture("Castle", 16), ship }; });
		app.gameObject.AddComponent<AudioSource>();
		Host.Frame();
		// Each texture gets a thumbnail; the second, for Ship, shows its texture.
		Assert.Same(ship, GameObject.Find("Picture-2/Picture").renderer.material.mainTexture);

		// This point at the left, just in front of the plane, lies on a thumbnail; the loaded
		// picture is 8 high, so it is Ship.
		ClickOn(new Vector3(-6.25f, 2.26f, -0.1f));
		Host.Frames(2);
		Assert.True(picture.loaded);
		Assert.Equal(8, picture.texture.height);
		// Ship is 16 by 8, so the picture is scaled 9 by 4.5, keeping the 2:1 ratio.
		Assert.Equal(new Vector3(9f, 4.5f, 1f), picture.transform.localScale);
	}

	// ---- Jigsaw: the kit cuts its picture into pieces below the board; the mouse carries a piece, the hooks shade the
	// piece picked, dropped and placed, and the solved puzzle's score, by time, is submitted to the level and the menu opens.
	[Fact]
	public void AJigsawSolvedWithTheMouseShadesItsPiecesAndSavesItsScoreByTime()
	{
		GameObject panel = new GameObject("GameOverPanel");
		new GameObject("Label").transform.parent = panel.transform;
		JigsawPuzzle_GUI gui = Make<JigsawPuzzle_GUI>("GUI", g => g.GameOverGUI = new[] { panel });
		// Two pieces side by side in one row, cut from a 16-pixel picture; the solved message goes
		// to the GUI object.
		Make<DemoJigsawPuzzle_mac_ios>("Puzzle", p => { p.image = LinePicture("Castle", 16); p.piecesX = 2; p.piecesY = 1; p.solvedReceiver = gui.gameObject; });
		Host.Frame();
		// The game-over label stays hidden until the puzzle is solved.
		Assert.False(GameObject.Find("GameOverPanel/Label"));
		GameObject left = GameObject.Find("Puzzle/Piece-0-0"), right = GameObject.Find("Puzzle/Piece-1-0");
		// A piece at rest is grey 0.8; picked up it turns white, dropped away from its place it is
		// grey again.
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f), left.renderer.material.color);

		Host.Mouse(cam.WorldToScreenPoint(right.transform.position));
		Host.MouseButton(0, true);
		Host.Frame();
		Assert.Equal(Color.white, right.renderer.material.color);
		Host.Mouse(cam.WorldToScreenPoint(new Vector3(0.5f, 0.5f, 0f)));
		Host.MouseButton(0, false);
		Host.Frame();
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f), right.renderer.material.color);
		// The drop leaves the piece exactly where the mouse let go.
		Assert.True(new Vector3(0.5f, 0.5f, 0f) == right.transform.position);

		// 2900 frames pass before solving; the time spent sets the score.
		Host.Frames(2900);
		Drag(right, new Vector3(1.6f, 0.4f, 0f));
		// Dropped near its place the right piece snaps to (1.5, 0.5, 0) and stays white as placed.
		Assert.Equal(new Vector3(1.5f, 0.5f, 0f), right.transform.position);
		Assert.Equal(Color.white, right.renderer.material.color);
		Assert.Empty(Host.Loads);
		Drag(left, new Vector3(0.5f, 0.6f, 0f));
		// The scene changes 100 to 101 frames after the last piece: then the score 88 and the
		// game-over flag for level 0 are stored and the menu is loaded.
		Host.Frames(99);
		Assert.Empty(Host.Loads);
		Host.Frames(2);
		Assert.Equal(88, ProfilePrefs.GetInt("JigsawPuzzle_LevelScore_0"));
		Assert.Equal(1, ProfilePrefs.GetInt("JigsawPuzzle_LevelIndex_0_GameOver"));
		Assert.Equal("JigsawPuzzle_Menu", Host.Loads[0]);
	}

	void Drag(GameObject piece, Vector3 to)
	{
		Host.Mouse(cam.WorldToScreenPoint(piece.transform.position));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.Mouse(cam.WorldToScreenPoint(to));
		Host.MouseButton(0, false);
		Host.Frame();
	}

	[Fact]
	public void JigsawScoreNeverFallsBelowTen()
	{
		// After 25000 frames of play the calculated score stops at the floor of 10 and the puzzle
		// counts as solved.
		Puzzle_Manager.PuzzleState = Puzzle_Manager.PuzzleStates.Playing;
		Host.Frames(25000);
		Puzzle_Manager.CalculateScore();

		Assert.Equal(10, Puzzle_Manager.Score);
		Assert.Equal(Puzzle_Manager.PuzzleStates.Solved, Puzzle_Manager.PuzzleState);
	}

	// ---- Bows and arrows: its GUI mirrors the manager's score, hits and arrows left into the common HUD.
	[Fact]
	public void BowsAndArrowsHudShowsTheManagersScoreHitsAndArrows()
	{
		new GameObject("GUI").AddComponent<BowsAndArrows_GUI>();
		BowsAndArrows_Manager.Score = 120;
		BowsAndArrows_Manager.Hits = 4;
		BowsAndArrows_Manager.ArrowsLeft = 6;
		Host.Frame();

		// Score maps to Score, Hits to PlayerPoints and ArrowsLeft to Lives.
		Assert.Equal(120, CurrentMiniGame.Score);
		Assert.Equal(4, CurrentMiniGame.PlayerPoints);
		Assert.Equal(6, CurrentMiniGame.Lives);
	}

	// ---- RuinRun: the runner runs on by itself; swipes (a mouse drag) turn it left or right, make it jump or slide.
	static csTempleRun Runner()
	{
		// The gesture component that turns mouse drags into swipes for the runner.
		new GameObject("Gestures").AddComponent<FingerGestures>();
		csTempleRun runner = new GameObject("Runner", typeof(csTempleRun), typeof(SwipeDetector)).GetComponent<csTempleRun>();
		Host.Frame();
		return runner;
	}

	static void Swipe(float x, float y)
	{
		// Presses at screen (400, 300) and releases offset by (x, y) a frame later; offsets of 100
		// pixels are used as swipes.
		Host.Mouse(new Vector3(400f, 300f, 0f));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.Mouse(new Vector3(400f + x, 300f + y, 0f));
		Host.MouseButton(0, false);
		Host.Frame();
	}

	[Fact]
	public void RuinRunSwipesTurnTheRunnerAndMakeItJumpAndSlide()
	{
		csTempleRun runner = Runner();
		// The runner has moved forward within the first frame.
		Assert.True(runner.transform.position.z > 0f);
		Swipe(-100f, 0f);
		Vector3 turned = runner.transform.position;
		// One frame after a left swipe the runner has moved toward lower x.
		Host.Frame();
		Assert.True(runner.transform.position.x < turned.x);
		Swipe(100f, 0f);
		Swipe(100f, 0f);
		// Left, then right twice: -90 + 90 + 90 leaves a yaw of 90 degrees.
		Assert.Equal(90f, runner.transform.eulerAngles.y, 2);

		Swipe(0f, 100f);
		Assert.True(runner.isJumping);
		Assert.True(runner.transform.position.y > 0f);
		// The jump is over within 40 frames, back at y 0; the slide likewise.
		Host.Frames(40);
		Assert.False(runner.isJumping);
		Assert.Equal(0f, runner.transform.position.y);

		Swipe(0f, -100f);
		Assert.True(runner.isSliding);
		Host.Frames(40);
		Assert.False(runner.isSliding);
		Object.Destroy(runner.gameObject);
		Host.Frame();
	}

	[Fact]
	public void RuinRunNeitherJumpsWhileSlidingNorSlidesInTheAirAndSwipesStopWhenTheRunnerIsGone()
	{
		csTempleRun runner = Runner();
		// Swiping up during a slide doesn't start a jump.
		Swipe(0f, -100f);
		Swipe(0f, 100f);
		Assert.False(runner.isJumping);
		Host.Frames(40);
		// Once the slide is over, swiping down during a jump doesn't start a slide.
		Swipe(0f, 100f);
		Swipe(0f, -100f);
		Assert.False(runner.isSliding);

		Object.Destroy(runner.gameObject);
		Host.Frame();
		// With the runner destroyed a swipe is still handled and must log no exception.
		Swipe(-100f, 0f);
		Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
	}

	// ---- Path following: the player walks along a path of child waypoints; each segment is scored by the distance
	// kept from it, the finished path reports accuracy and progress and the next path becomes current.
	static GameObject WayPath(string name)
	{
		GameObject path = new GameObject(name);
		// Four waypoints P0 to P3 on the z axis at 0, 5, 10 and 15, making three segments of 5.
		for (int i = 0; i < 4; i++) new GameObject("P" + i).transform.parent = path.transform;
		for (int i = 0; i < 4; i++) path.transform.GetChild(i).position = new Vector3(0f, 0f, 5f * i);
		path.AddComponent<wayPointsPath>().pathEvents = new wayPointsPath.AnimEvent[0];
		return path;
	}

	static void Walk(playerFollowPath player, float x, float fromZ, float toZ)
	{
		// Moves the player 0.5 along z per frame, toZ included.
		for (float z = fromZ; z <= toZ; z += 0.5f)
		{
			player.transform.position = new Vector3(x, 0f, z);
			Host.Frame();
		}
	}

	[Fact]
	public void PathFollowingScoresAccuracyAndProgressAndMovesOnToTheNextPath()
	{
		GameObject first = WayPath("PathA"), second = WayPath("PathB");
		playerFollowPath player = Make<playerFollowPath>("Player", p => p.paths = new[] { first, second });
		Host.Frame();
		// The first path is current; the second waits inactive.
		Assert.False(second.activeSelf);

		// On the line (x 0) up to z 9: accuracy 1 and progress 2/3, with currentPlace 1.
		Walk(player, 0f, 0.5f, 9f);
		Assert.Equal(1, player.currentPlace);
		Assert.Equal(new Vector2(1f, 2f / 3f), first.GetComponent<wayPointsPath>().score);
		// Walking on to z 12 completes the path at (1, 1); the second path becomes current and the
		// first is deactivated.
		Walk(player, 0f, 9.5f, 12f);

		Assert.Equal(new Vector2(1f, 1f), first.GetComponent<wayPointsPath>().score);
		Assert.Same(second, player.path);
		Assert.False(first.activeSelf);
	}

	[Fact]
	public void PathFollowingSkipsAnEmptySlotOfItsPaths()
	{
		GameObject first = WayPath("PathA");
		// A null first slot; the path set is still activated.
		Make<playerFollowPath>("Player", p => { p.paths = new[] { null, first }; p.path = first; });
		Host.Frame();
		Assert.True(first.activeSelf);
	}

	[Fact]
	public void PathFollowingDriftLowersAccuracyAndStrayingTooFarRestartsThePath()
	{
		GameObject path = WayPath("PathA");
		playerFollowPath player = Make<playerFollowPath>("Player", p => p.paths = new[] { path });
		Host.Frame();
		// One step on the line, then z 1 to 6 one unit off it, brings the accuracy down to 0.625.
		Walk(player, 0f, 0.5f, 0.5f);
		Walk(player, 1f, 1f, 6f);
		Vector2 score = path.GetComponent<wayPointsPath>().score;
		Assert.Equal(0.625f, score.x, 3);

		// Three units off is too far: the player goes back to place 0 and the score is cleared.
		Walk(player, 3f, 7f, 7f);
		Assert.Equal(0, player.currentPlace);
		Assert.Equal(Vector2.zero, path.GetComponent<wayPointsPath>().score);
	}

	// ---- Destroyer and TouchDiver: the level options pick the layout to build or the setup to show.
	[Fact]
	public void DestroyerBuildsTheLayoutOfTheChosenLevelAndTheFirstWhenUnset()
	{
		GameObject[] layouts = { (GameObject)Host.Placeholder(typeof(GameObject), "Layout1"), (GameObject)Host.Placeholder(typeof(GameObject), "Layout2") };
		ProfilePrefs.SetInt("Destroyer_LevelOptsInt", 2);
		// Option 2 builds the second layout; the assert runs without a frame, so the layout is
		// built as the manager is made.
		Make<Destroyer_LevelManager>("LevelManager", m => m.LevelGroups = layouts);
		Assert.NotNull(GameObject.Find("Layout2(Clone)"));

		// With the key deleted the first layout is built.
		ProfilePrefs.DeleteKey("Destroyer_LevelOptsInt");
		Make<Destroyer_LevelManager>("LevelManager", m => m.LevelGroups = layouts);
		Assert.NotNull(GameObject.Find("Layout1(Clone)"));
	}

	[Fact]
	public void TouchDiverShowsAndPlaysTheSetupNamedByTheLevelOptionsElseOneLevel()
	{
		GameObject[] setups = { new GameObject("OneLevel", typeof(Animation)), new GameObject("Reef", typeof(Animation)) };
		// Reef is named, so it is shown and played and OneLevel hidden; the stored index 2 gives 3
		// player points.
		ProfilePrefs.SetString("TouchDiverGame_LevelOpts", "Reef");
		ProfilePrefs.SetInt("TouchDiverGame_LevelIndex", 2);
		Make<GameController>("GameController", c => { c.defaultSetup = ""; c.setups = setups; });
		Host.Frame();
		Assert.True(setups[1].activeSelf);
		Assert.True(setups[1].animation.isPlaying);
		Assert.False(setups[0].activeSelf);
		Assert.Equal(3, CurrentMiniGame.PlayerPoints);

		// An unknown name with an empty default setup falls back to OneLevel.
		ProfilePrefs.SetString("TouchDiverGame_LevelOpts", "Wreck");
		Make<GameController>("GameController", c => { c.defaultSetup = ""; c.setups = setups; });
		Host.Frame();
		Assert.True(setups[0].activeSelf);
		Assert.False(setups[1].activeSelf);
	}

	// ---- Shared helpers: the temporary Back/Restart/Pause buttons; SetupController's actors and level over.
	static void InLevel(string scene)
	{
		// Lists Start and the level, loads the level, adds the temporary buttons and runs a frame
		// so they are in place for the clicks.
		Host.Scenes = new[] { "Start", scene };
		Application.LoadLevel(scene);
		Host.Frame();
		new GameObject("Buttons").AddComponent<MiniGame_TempBackButton>();
		Host.Frame();
	}

	[Fact]
	public void TempButtonsPauseAndResumeTimeAndSoundAndBackOpensTheGamesMenu()
	{
		InLevel("Basketball_Level_03");
		AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
		music.clip = new AudioClip();
		music.loop = true;
		music.Play();
		// Pause stops time and the looping music and shows a Paused control; clicking it brings
		// both back.
		Host.Click("Pause");
		Host.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.Contains(Host.Controls, c => c.text == "Paused");
		Host.Click("Paused");
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);

		Host.Click("Pause");
		Host.Frame();
		// Back, pressed while paused, restores time scale 1 and loads the game's menu:
		// Basketball_Menu from a Basketball level.
		Host.Click("Back");
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Basketball_Menu", Host.Loads[Host.Loads.Count - 1]);
	}

	[Fact]
	public void TempRestartReloadsTheLevelButLudoGoesBackToItsSetup()
	{
		InLevel("TinCans_Level_2");
		// Restart reloads the current level.
		Host.Click("Restart");
		Host.Frame();
		Assert.Equal("TinCans_Level_2", Host.Loads[Host.Loads.Count - 1]);

		// From 3DLudo_Game, Restart loads 3DLudo_Setup instead.
		InLevel("3DLudo_Game");
		Host.Click("Restart");
		Host.Frame();
		Assert.Equal("3DLudo_Setup", Host.Loads[Host.Loads.Count - 1]);
	}

	[Fact]
	public void SetupControllerShowsItsActorsOnMessageAndLevelOverJudgesTheScoreAndStopsTime()
	{
		GameObject[] actors = { new GameObject("Shark", typeof(Animation)), new GameObject("Fish", typeof(Animation)) };
		SetupController setup = Make<SetupController>("Setup", c => c.actors = actors);
		Host.Frame();
		// Actors start hidden; Activate shows and plays the named one only, Deactivate hides it.
		Assert.False(actors[0].activeSelf);
		setup.SendMessage("Activate", "Shark");
		Assert.True(actors[0].activeSelf);
		Assert.True(actors[0].animation.isPlaying);
		Assert.False(actors[1].activeSelf);
		setup.SendMessage("Deactivate", "Shark");
		Assert.False(actors[0].activeSelf);

		// A score of 30 meets the one-star score of 30, so LevelOver ends the level won and stops
		// time.
		CurrentMiniGame.Score = 30;
		setup.SendMessage("LevelOver");
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void StartersOpenTheFirstLevelOfTheirGame()
	{
		// The starter is expected to open Coloring_Level_01 even with ColoringSceneName set to
		// another name.
		new GameObject("Coloring", typeof(ColoringGame_Starter)).GetComponent<ColoringGame_Starter>().ColoringSceneName = "Old";
		Host.Frame();
		Host.Message("Coloring", "StartColoring");
		Host.Frame();
		Assert.Equal("Coloring_Level_01", Host.Loads[0]);

		new GameObject("RuinRun", typeof(RuinRun_Starter));
		Host.Frame();
		Host.Message("RuinRun", "StartRuinRun");
		Host.Frame();
		// The second load of the test is RuinRun_Level_01.
		Assert.Equal("RuinRun_Level_01", Host.Loads[1]);
	}
}
