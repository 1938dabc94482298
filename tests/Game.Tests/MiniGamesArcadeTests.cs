/*
 * Drives the arcade mini-games through their own components on the Host test harness and checks
 * the shared CurrentMiniGame state they report into: score, lives, player points, finished and
 * won. Each test builds its scene with the Prefab and Body helpers or a per-game scene method,
 * advances time with Host.Frame or Host.Frames, feeds mouse, keys and Unity messages through Host,
 * and then asserts. The constructor clears Host and ProfilePrefs and resets the shared statics, so
 * every test must build whatever its game reads after that. Mouse input is given in screen space
 * by projecting world points through the one main camera.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

// The arcade mini-games, each through its level manager and input as its scene joins them: TinCans, FallDown,
// Basketball, FruitCutter and the roller coaster.
public class MiniGamesArcadeTests
{
	/// <summary>
	/// The only camera in each scene; tests turn world points into mouse positions through it, so
	/// moving it shifts every click and drag.
	/// </summary>
	readonly Camera cam;

	public MiniGamesArcadeTests()
	{
		// Resets the harness first and then the stored preferences, so values left by an earlier
		// test can't choose a level or a setup.
		Host.Reset();
		ProfilePrefs.DeleteAll();
		// 0.001 is the setting the TinCans game keeps: the coarse-setting test below expects the
		// game to put back 0.001 and reload its scene once when it finds 0.01, so a different
		// value here could add reloads to the other TinCans tests.
		Physics.minPenetrationForPenalty = 0.001f;
		// A single level with options "3"; the first TinCans test expects 2 lives with it.
		CurrentMiniGame.levels = new List<CurrentMiniGame.Level> { new CurrentMiniGame.Level { levelOpts = "3" } };
		CurrentMiniGame.LevelIndex = 0;
		CurrentMiniGame.ScoreFactor = 1f;
		// The one-star score is 30; the Basketball test ends on a score of 30 and expects a win.
		MiniGameScoreHandler.OneStarScore = 30;
		CurrentMiniGame.score = 0;
		CurrentMiniGame.Finished = CurrentMiniGame.Won = false;
		Time.timeScale = 1f;
		// Tagged MainCamera so Camera.main finds it, and set at z -10 facing +z, in front of the
		// scene objects at z -5 and beyond.
		cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.camera;
		cam.transform.position = new Vector3(0f, 1f, -10f);
	}

	/// <summary>
	/// Takes the object Host.Placeholder returns for the name and adds the component types; tests
	/// use it for templates the game clones, so a clone is found as the name plus "(Clone)".
	/// </summary>
	static GameObject Prefab(string name, params System.Type[] components)
	{
		GameObject prefab = (GameObject)Host.Placeholder(typeof(GameObject), name);
		foreach (System.Type t in components) prefab.AddComponent(t);
		return prefab;
	}

	/// <summary>
	/// A named object with the given components, placed in the world for the game to find by name
	/// or collide with.
	/// </summary>
	static GameObject Body(string name, Vector3 position, params System.Type[] components)
	{
		GameObject g = new GameObject(name, components);
		g.transform.position = position;
		return g;
	}

	// ---- TinCans: the ball is dragged from its rest to a point on the back wall and thrown; cans that fall into
	// the floor trigger count; the shot ends when the ball and the cans are still.
	GameObject[] TinCansScene(int cans)
	{
		// The ball template; the thrown ball is later found by the name "Ball".
		GameObject ball = Prefab("Ball", typeof(SphereCollider), typeof(Rigidbody), typeof(MeshFilter), typeof(MeshRenderer));
		// Enabled so the trail test can expect a "Ball Shadow" object once the ball moves.
		ball.AddComponent<ShadowObjectsGenerator>().disabled = false;
		((GameObject)Host.Placeholder(typeof(GameObject), "Blob Shadow Projector")).transform.parent = ball.transform;
		// The ball's rest point; Throw presses the mouse on this same point (0, 1, -5).
		Body("BallPosition", new Vector3(0f, 1f, -5f));
		// A 40 by 40 wall tagged BackWall at z 10; the release point of every Throw lies on it.
		GameObject wall = Body("BackWall", new Vector3(0f, 0f, 10f), typeof(BoxCollider));
		wall.tag = "BackWall";
		wall.transform.localScale = new Vector3(40f, 40f, 1f);
		new GameObject("InputManager", typeof(InputManager)).transform.parent = new GameObject("Managers").transform;
		// The floor is a trigger below the cans; tests send its collider in OnTriggerEnter to
		// count a can as knocked down.
		Body("Floor", Vector3.down, typeof(BoxCollider)).collider.isTrigger = true;
		GameObject[] all = new GameObject[cans];
		for (int i = 0; i < cans; i++)
		{
			// Cans stand in a row one unit apart at z 5, so cans[0] is Can0 at x 0; each has a
			// rigidbody for Settle to put to sleep.
			all[i] = Body("Can" + i, new Vector3(i, 1f, 5f), typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource));
			all[i].tag = "Can";
			all[i].collider.sharedMaterial = new PhysicMaterial { name = "Can" };
		}
		// Registered before the Game component is added and before the frame runs.
		Host.Prefabs["Ball"] = ball;
		new GameObject("Game").AddComponent("Game");
		Host.Frame();
		return all;
	}

	void Throw()
	{
		// Presses on the ball's rest point and holds for a frame, then releases over the back
		// wall; the two frames after the release give the game time to launch the ball.
		Host.Mouse(cam.WorldToScreenPoint(new Vector3(0f, 1f, -5f)));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.Mouse(cam.WorldToScreenPoint(new Vector3(0f, 1f, 10f)));
		Host.MouseButton(0, false);
		Host.Frames(2);
	}

	static void Settle(params GameObject[] cans)
	{
		// Puts the ball, if one exists, and every still-active can to sleep and runs a frame, so a
		// shot that waits for stillness can end.
		if (GameObject.Find("Ball")) GameObject.Find("Ball").rigidbody.Sleep();
		foreach (GameObject can in cans) if (can.activeSelf) can.rigidbody.Sleep();
		Host.Frame();
	}

	[Fact]
	public void TinCansThrowKnocksEveryCanAndWinsTheLevel()
	{
		GameObject[] cans = TinCansScene(2);
		// Two lives with the level options "3" set in the constructor.
		Assert.Equal(2, CurrentMiniGame.Lives);

		Throw();
		// The throw slows time to half until the ball hits a can, when it returns to 1.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(GameObject.Find("Ball").rigidbody.velocity.z > 0f);
		Host.Message("Ball", "OnCollisionEnter", new Collision { collider = cans[0].collider });
		Assert.Equal(1f, Time.timeScale);
		// Both cans enter the floor trigger, so both count as knocked down.
		foreach (GameObject can in cans) Host.Message(can.name, "OnTriggerEnter", GameObject.Find("Floor").collider);
		Settle();
		// Frames for the shot to end once everything is still: 10 points per can make 20, with 2
		// player points, and the level ends won.
		Host.Frames(51);

		Assert.Equal(20, TinCans_Manager.Score);
		Assert.Equal(2, CurrentMiniGame.PlayerPoints);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void TinCansEachBallSpendsALifeAndMissingWithTheLastLoses()
	{
		GameObject[] cans = TinCansScene(1);
		Collider floor = GameObject.Find("Floor").collider;
		// Three throws, each ending with the ball in the floor trigger and no can down; lives go 2
		// to 1, then 0, then stay 0 by Math.Max(0, 2 - shot), so the third throw is the miss with
		// the last ball.
		for (int shot = 1; shot <= 3; shot++)
		{
			Throw();
			Host.Message("Ball", "OnTriggerEnter", floor);
			Host.Frame();
			// One frame after each miss the level is not over yet.
			Assert.False(CurrentMiniGame.Finished);
			Settle(cans);
			Assert.Equal(System.Math.Max(0, 2 - shot), CurrentMiniGame.Lives);
		}
		// The wait after the last miss ends the level lost with no score.
		Host.Frames(51);

		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
		Assert.Equal(0, TinCans_Manager.Score);
	}

	[Fact]
	public void TinCansShotWaitsForMovingCansAndTheNextThrowFadesOutTheBallsTrail()
	{
		GameObject[] cans = TinCansScene(2);
		Throw();
		// Moves the ball two units forward; after a frame the test expects a Ball Shadow object,
		// white at alpha 0.1.
		GameObject.Find("Ball").transform.position += Vector3.forward * 2f;
		Host.Frame();
		GameObject trail = GameObject.Find("Ball Shadow");
		Assert.Equal(new Color(1f, 1f, 1f, 0.1f), trail.renderer.material.color);
		Host.Message("Ball", "OnCollisionEnter", new Collision { collider = cans[0].collider });
		Host.Message("Can0", "OnTriggerEnter", GameObject.Find("Floor").collider);
		// Only the ball sleeps here; the cans still move, so 60 frames later no can has been
		// counted.
		GameObject.Find("Ball").rigidbody.Sleep();
		Host.Frames(60);
		Assert.Equal(0, TinCans_Manager.CansDropped);

		// Once the cans sleep too, the one dropped can counts: 10 points and one life left of two.
		Settle(cans);
		Assert.Equal(1, TinCans_Manager.CansDropped);
		Assert.Equal(10, CurrentMiniGame.Score);
		Assert.Equal(1, CurrentMiniGame.Lives);
		// The next throw fades the old trail out; 10 frames later it is destroyed, which Unity's
		// object-to-bool conversion reports as false.
		Throw();
		Host.Frames(10);
		Assert.False(trail);
	}

	[Fact]
	public void TinCansRestartsTheSceneOnceWhenThePhysicsSettingIsTooCoarse()
	{
		// Coarser than the 0.001 the game keeps.
		Physics.minPenetrationForPenalty = 0.01f;
		// The scene names the harness knows for this test.
		Host.Scenes = new[] { "TinCans_Menu", "TinCans_Level_1" };
		Application.LoadLevel("TinCans_Level_1");
		Host.Frame();
		// Game is added after the load, as a component of the loaded scene.
		new GameObject("Game").AddComponent("Game");
		Host.Frame();

		Assert.Equal(0.001f, Physics.minPenetrationForPenalty);
		// Host.Loads records each load: the test's own load of level 1 and exactly one reload by
		// the game.
		Assert.Equal(new[] { "TinCans_Level_1", "TinCans_Level_1" }, Host.Loads);
	}

	[Fact]
	public void TinCansGameOverShowsTheTotalsAndItsExitLabelGoesBackToTheFirstScene()
	{
		Host.Scenes = new[] { "Startup", "TinCans_Level_1", "GameOver" };
		// The statics the GameOver screen reads; the lost flag is expected to pick "Hard Luck!"
		// and the knocked total to show as "4".
		SceneManager.gameLost = true;
		SceneManager.totalCansKnocked = 4;
		SceneManager.totalCansPossible = 9;
		GameObject hud = new GameObject("HUD");
		// One TextMesh child of HUD per part, named "Text" plus the part, matching the paths the
		// asserts look up.
		foreach (string part in new[] { "GameOverMessage", "GameOverTagline1", "GameOverTagline2", "ScoreTotal", "ScorePossible", "Exit", "ExitOverline", "ExitUnderline" })
			new GameObject("Text" + part, typeof(TextMesh)).transform.parent = hud.transform;
		new GameObject("GameOver").AddComponent<GameOver>();
		Host.Frame();
		Assert.Equal("Hard Luck!", GameObject.Find("HUD/TextGameOverMessage").GetComponent<TextMesh>().text);
		Assert.Equal("4", GameObject.Find("HUD/TextScoreTotal").GetComponent<TextMesh>().text);
		// GameObject.Find skips inactive objects, so null here means the exit overline is hidden
		// at start; hovering the exit label shows it.
		Assert.Null(GameObject.Find("HUD/TextExitOverline"));

		Host.Message("TextExit", "OnMouseEnter");
		Assert.NotNull(GameObject.Find("HUD/TextExitOverline"));
		// Releasing the mouse on the exit label loads the first listed scene, "Startup".
		Host.Message("TextExit", "OnMouseUp");
		Host.Frame();

		Assert.Equal("Startup", Host.Loads[0]);
	}

	[Fact]
	public void TinCansLevelSceneBuildsTheLayoutOfItsLevelWithItsLivesAndNamesTheLevel()
	{
		// The level scene is loaded before the second level exists; the HUD later names the
		// current level "Level 2".
		Application.LoadLevel("TinCans_Level_2");
		Host.Frame();
		// A second level with options "4", made current with index 1, so its options and index
		// decide the lives and the layout.
		CurrentMiniGame.levels.Add(new CurrentMiniGame.Level { levelOpts = "4" });
		CurrentMiniGame.LevelIndex = 1;
		// Two layouts; with level index 1 only the Pyramid is expected to be built.
		GameObject[] layouts = { Prefab("Row"), Prefab("Pyramid") };
		Make<TinCans_LevelCreator>("LevelCreator", c => c.LevelGroups = layouts);
		Make<HUD>("HUD", h => h.level = new GameObject("LevelText").AddComponent<GUIText>());
		Host.Frame();

		// Four lives from the options "4".
		Assert.Equal(4, CurrentMiniGame.Lives);
		Assert.NotNull(GameObject.Find("Pyramid(Clone)"));
		Assert.Null(GameObject.Find("Row(Clone)"));
		Assert.Equal("Level 2", GameObject.Find("LevelText").guiText.text);
	}

	// ---- FallDown: the player falls through platforms while the camera descends; a platform entered scores and
	// makes the next one below, its pickups add points, spikes take lives.
	GameObject FallDownScene(int lifeCount)
	{
		// Cleared so the manager treats the scene as a fresh start; the last-life test shows
		// PlayGame's reload taking the other path, where the menu is hidden and the player can
		// move.
		FallDown_GameManager.isRestart = false;
		// Movement starts off; the first FallDown test expects it on after the 55 frames at the
		// end of this method.
		PlayerController.canPlayerMove = false;
		// The camera controller follows a separate target object.
		cam.gameObject.AddComponent<FallDown_CameraController>().camTarget = new GameObject("CamTarget").transform;
		Body("DeathSound", Vector3.zero, typeof(AudioSource));
		Body("PickupSound", Vector3.zero, typeof(AudioSource));
		// A trigger the player enters to start the camera's descent.
		Body("CameraMovementController", Vector3.zero, typeof(BoxCollider));
		GameObject player = Body("Player", Vector3.zero, typeof(CharacterController), typeof(PlayerController));
		Make<FallDown_GameManager>("GameManager", m => { m.playerT = player.transform; m.MainMenu = new GameObject("Menu"); m.accelerateButton = new GameObject("Accelerate"); });
		new GameObject("ScoreManager").AddComponent<FallDown_ScoreManager>();
		Make<LifeManager>("Lives", l =>
		{
			// lifeCount + 1 life indicators under Lives, and an indicator array of that length;
			// with lifeCount 2 there are three, and the tests expect CurrentMiniGame.Lives to
			// start at 3.
			for (int i = 1; i <= lifeCount + 1; i++) new GameObject("Life" + i, typeof(Animation)).transform.parent = l.transform;
			l.lifeCount = lifeCount;
			l.lifeIndicators = new Animation[lifeCount + 1];
		});
		GameObject platform = Prefab("Platform", typeof(BoxCollider));
		// The platform template holds 25 cube children with renderers.
		for (int i = 1; i <= 25; i++) Prefab("Cube" + i, typeof(MeshRenderer)).transform.parent = platform.transform;
		platform.AddComponent<PlatformController>();
		GameObject pickup = Prefab("Pickup", typeof(BoxCollider), typeof(PickupController));
		pickup.GetComponent<PickupController>().pickupParticleGO = Prefab("Sparkle");
		// Equal minimum and maximum intervals of 1 make pickups appear at a fixed interval.
		Make<PickupManager>("PickupManager", m => { m.pickupPrefab = pickup; m.minPickupGenerationInterval = m.maxPickupGenerationInterval = 1; });
		Make<PlatformManager>("PlatformManager", m =>
		{
			m.platformPrefab = platform; m.maxPlatforms = 5; m.platformColorArray = new[] { Color.red, Color.blue };
			// The first platform is placed by hand at y -5 as platformList[0]; new platforms
			// follow it in the list.
			m.platformList.Add((GameObject)Object.Instantiate(platform, new Vector3(0f, -5f, 0f), Quaternion.identity));
		});
		// Frames for the start-up after which the player may move.
		Host.Frames(55);
		return player;
	}

	[Fact]
	public void FallDownPlatformsScoreAndMakeTheNextPickupsAddPointsSpikesTakeALife()
	{
		GameObject player = FallDownScene(2);
		Assert.True(PlayerController.canPlayerMove);
		// Entering the camera trigger starts the descent; 10 frames later the camera is below its
		// start at y 1 and the time score has grown.
		Host.Message("Player", "OnTriggerEnter", GameObject.Find("CameraMovementController").collider);
		Host.Frames(10);
		Assert.True(cam.transform.position.y < 1f);
		Assert.True(FallDown_ScoreManager.instance.currentScore > 0f);

		// Entering the first platform scores 10, gives a player point and places the next platform
		// at y -35, 30 below the first at -5.
		Host.Message("Platform(Clone)", "OnTriggerEnter", player.collider);
		Assert.Equal(10, CurrentMiniGame.Score);
		Assert.Equal(1, CurrentMiniGame.PlayerPoints);
		Assert.Equal(-35f, PlatformManager.instance.platformList[1].transform.position.y);
		// By these 55 frames the pickup interval has passed, so at least one pickup exists.
		Host.Frames(55);
		PickupController[] pickups = Object.FindObjectsOfType<PickupController>();
		Assert.NotEmpty(pickups);
		float before = FallDown_ScoreManager.instance.currentScore;
		pickups[0].SendMessage("OnTriggerEnter", player.collider);
		// At least 20, since the time score keeps rising as well.
		Assert.True(FallDown_ScoreManager.instance.currentScore >= before + 20f);
		Host.Frame();
		// The collected pickup is destroyed within the next frame.
		Assert.False(pickups[0]);

		// The player is moved far below the platforms before touching the spikes.
		player.transform.position = new Vector3(0f, -40f, 0f);
		Assert.Equal(3, CurrentMiniGame.Lives);
		Body("Spikes", Vector3.zero, typeof(BoxCollider), typeof(RespawnController));
		Host.Message("Spikes", "OnTriggerEnter", player.collider);
		Host.Frames(2);
		// One life fewer, and the player is put back between y -5 and -4, by the first platform at
		// -5, with the level still running.
		Assert.Equal(2, CurrentMiniGame.Lives);
		Assert.InRange(player.transform.position.y, -5f, -4f);
		Assert.False(CurrentMiniGame.Finished);
	}

	[Fact]
	public void FallDownLosingTheLastLifeEndsTheLevelAndPlayReloadsItWithoutTheMenu()
	{
		Host.Scenes = new[] { "FallDown_scene" };
		// With lifeCount 0 the spikes take the last life and stop the player at once.
		GameObject player = FallDownScene(0);
		Body("Spikes", Vector3.zero, typeof(BoxCollider), typeof(RespawnController));
		Host.Message("Spikes", "OnTriggerEnter", player.collider);
		Assert.False(PlayerController.canPlayerMove);
		// The level ends between 100 and 101 frames after the last life: not yet at 99, done at
		// 101.
		Host.Frames(99);
		Assert.False(CurrentMiniGame.Finished);
		Host.Frames(2);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);

		// PlayGame reloads the scene, recorded as the last load; a manager made afterwards is
		// expected to hide the menu and let the player move at once.
		FallDown_GameManager.instance.PlayGame();
		Host.Frame();
		Assert.Equal("FallDown_scene", Host.Loads[Host.Loads.Count - 1]);
		GameObject menu = new GameObject("Menu");
		Make<FallDown_GameManager>("GameManager", m => m.MainMenu = menu);
		Assert.False(menu.activeSelf);
		Assert.True(PlayerController.canPlayerMove);
	}

	[Fact]
	public void FallDownEveryTenthPlatformAddsABonusAndSpaceDoublesTheScoreRate()
	{
		GameObject player = FallDownScene(2);
		// Nine platforms counted already, so this entry is the tenth and adds the "+100" bonus;
		// the score is exactly 100 because the descent, which adds the time score, hasn't started.
		PlatformManager.instance.triggeredPlatformCount = 9;
		Host.Message("Platform(Clone)", "OnTriggerEnter", player.collider);
		Assert.Equal("+100", CurrentMiniGame.BonusText);
		Assert.Equal(100f, FallDown_ScoreManager.instance.currentScore);

		Host.Message("Player", "OnTriggerEnter", GameObject.Find("CameraMovementController").collider);
		Host.Frame();
		// The score gained in one frame at the normal rate.
		float normal = FallDown_ScoreManager.instance.currentScore - 100f;
		Host.Hold("space");
		Host.Frame();
		// The gain in the frame with space held must be twice that, to three decimal places.
		Assert.Equal(normal * 2f, FallDown_ScoreManager.instance.currentScore - 100f - normal, 3);
	}

	[Fact]
	public void FallDownEscapeShowsTheMenuWhosePlayButtonResumesAndQuitButtonEndsTheLevel()
	{
		FallDownScene(2);
		GameObject menu = FallDown_GameManager.instance.MainMenu;
		// Two clickable buttons left and right of centre, made children of the menu so they show
		// and hide with it.
		Renderer[] buttons = { Body("ButtonPlay", new Vector3(-3f, 1f, 0f), typeof(BoxCollider), typeof(MeshRenderer)).renderer, Body("ButtonQuit", new Vector3(3f, 1f, 0f), typeof(BoxCollider), typeof(MeshRenderer)).renderer };
		foreach (Renderer b in buttons) b.transform.parent = menu.transform;
		// The input manager casts from this camera and knows both buttons.
		Make<FallDown_InputManager>("InputManager", i => { i.uICamera = cam; i.buttonPlay = buttons[0]; i.buttonQuit = buttons[1]; });
		Host.Press("escape");
		Host.Frame();
		Assert.True(menu.activeSelf);
		Host.Mouse(cam.WorldToScreenPoint(buttons[0].transform.position));
		Host.Frame();
		// Hovering colours the Play button with the current platform colour.
		Assert.Equal(PlatformManager.instance.currentPlatformColor, buttons[0].material.color);
		Host.MouseButton(0, true);
		Host.Frame();
		// Clicking Play hides the menu again.
		Assert.False(menu.activeSelf);

		Host.MouseButton(0, false);
		Host.Press("escape");
		Host.Frame();
		Host.Mouse(cam.WorldToScreenPoint(buttons[1].transform.position));
		// Escape opens the menu again, and clicking Quit ends the level lost.
		Host.MouseButton(0, true);
		Host.Frame();
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	// ---- Basketball: level options size and speed the backboard and set the clock; a player aims and shoots on
	// its button messages, a ball through the hoop scores, a streak of hits makes the next balls flame balls.
	PlayersAimThrow BasketballScene()
	{
		// Stored option 2 picks LevelGroups[1], a half-size backboard moving at speed 2; without
		// it the first group is used, as the next test shows.
		ProfilePrefs.SetInt("Basketball_LevelOptsInt", 2);
		Rigidbody ball = (Rigidbody)Host.Placeholder(typeof(Rigidbody), "Basketball");
		Rigidbody flame = (Rigidbody)Host.Placeholder(typeof(Rigidbody), "Flameball");
		// The hoop knows both ball templates, plain and flame.
		Make<ThroughHoop>("Hoop", h => { h.basketBall = ball; h.flameBall = flame; }).gameObject.AddComponent<AudioSource>();
		new GameObject("Board").AddComponent<BackBoardAnim>();
		Make<Basketball_LevelManager>("LevelManager", m => m.LevelGroups = new[] { new Basketball_LevelManager.LevelInfo(), new Basketball_LevelManager.LevelInfo { basketSize = 0.5f, basketSpeed = 2f } });
		Make<Basketball_GUIUpdate>("GUI", g => g.GameOverGUI = new GameObject[0]);
		PlayersAimThrow players = Make<PlayersAimThrow>("Players", p =>
		{
			p.yVel = 4f; p.zVel = 3f;
			// One controllable player holding its ball at BallPos under Hand; a shot leaves with
			// (0, yVel, zVel) = (0, 4, 3).
			p.players = new[] { new PlayersAimThrow.BasketPlayer { player = new GameObject("Thrower", typeof(Animation)), bParent = new GameObject("Hand").transform, ballPos = new GameObject("BallPos").transform, canControl = true } };
		});
		Host.Frame();
		return players;
	}

	[Fact]
	public void BasketballWithNoStoredLevelSetsUpTheFirstLevel()
	{
		new GameObject("Board").AddComponent<BackBoardAnim>();
		Make<Basketball_LevelManager>("LevelManager", m => m.LevelGroups = new[] { new Basketball_LevelManager.LevelInfo { basketSize = 0.5f } });
		Host.Frame();
		// With no stored option the first group sets the scale and a clock of 60, where option 2
		// in BasketballScene gives 62.
		Assert.Equal(0.5f, Object.FindObjectOfType<BackBoardAnim>().transform.localScale.x);
		Assert.Equal(60f, Basketball_GameManager.TimeLeft, 1);
	}

	static void Shoot(PlayersAimThrow players)
	{
		// Read before the shot, since the player's ball is replaced after throws, as the flame
		// test shows.
		Rigidbody ball = players.players[0].ball;
		Host.Message("Players", "PlayerAim", "0");
		Host.Message("Players", "PlayerShoot", "0");
		// The ball gets a collider so the hoop's trigger message carries it.
		Host.Message("Hoop", "OnTriggerEnter", ball.gameObject.AddComponent<SphereCollider>());
		// Frames for the shot to finish before the next one.
		Host.Frames(51);
	}

	[Fact]
	public void BasketballShotThroughTheHoopScoresUntilTheClockRunsOut()
	{
		PlayersAimThrow players = BasketballScene();
		Assert.Equal(0.5f, Object.FindObjectOfType<BackBoardAnim>().transform.localScale.x);
		Assert.Equal(62f, Basketball_GameManager.TimeLeft, 1);

		Rigidbody ball = players.players[0].ball;
		Host.Message("Players", "PlayerAim", "0");
		Host.Message("Players", "PlayerShoot", "0");
		// Shooting unparents the ball from the hand and sets its velocity.
		Assert.Null(ball.transform.parent);
		Assert.Equal(new Vector3(0f, 4f, 3f), ball.velocity);
		Host.Message("Hoop", "OnTriggerEnter", ball.gameObject.AddComponent<SphereCollider>());
		Host.Frame();
		// The board moves sideways at the level's speed.
		Assert.NotEqual(0f, Object.FindObjectOfType<BackBoardAnim>().transform.position.x);
		// One basket counts 1 on Score and 30 on the mini-game score; the clock runs out within
		// the 3100 frames and 30 meets the one-star score of 30, so the level is won.
		Assert.Equal(1, Score.score);
		Assert.Equal(30, CurrentMiniGame.Score);
		Assert.False(CurrentMiniGame.Finished);

		Host.Frames(3100);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void BasketballFourHitsInTheBonusTimeBringFlameBallsWorthFiveUntilItEnds()
	{
		PlayersAimThrow players = BasketballScene();
		// Four hits in the bonus time make the next ball a flame ball.
		for (int i = 0; i < 4; i++) Shoot(players);
		Assert.Equal("Flameball(Clone)", players.players[0].ball.name);

		Shoot(players);
		// Four plain hits at 1 and the flame hit at 5 make 9.
		Assert.Equal(9, Score.score);
		// After 350 frames the bonus time is over and the next ball is plain again.
		Host.Frames(350);
		Shoot(players);
		Assert.Equal("Basketball(Clone)", players.players[0].ball.name);
	}

	[Fact]
	public void BasketballKeypadAimsOnPressAndShootsOnReleaseThenGivesANewBall()
	{
		BasketballScene();
		// A second thrower for the keypad player.
		GameObject thrower = new GameObject("Thrower2", typeof(Animation));
		Make<BasketballPlayer>("Keypad", p =>
		{
			p.Ball = Prefab("Basketball", typeof(Rigidbody));
			p.pos = new[] { new GameObject("Spot").transform };
			p.BallParents = new[] { new GameObject("Hands").transform };
			p.Players = new[] { thrower };
		});
		Host.Frame();
		GameObject ball = GameObject.Find("Hands/Basketball(Clone)");
		// Holding keypad 1 plays the aim animation; releasing it throws with (0, 4, -3).
		Host.Hold("[1]");
		Host.Frame();
		Assert.True(thrower.animation.IsPlaying("aim"));
		Host.Release("[1]");
		Host.Frame();
		Assert.Null(ball.transform.parent);
		Assert.Equal(new Vector3(0f, 4f, -3f), ball.rigidbody.velocity);
		// A new ball sits in the hands 52 frames after the throw, and the thrown one is destroyed
		// within 50 more.
		Host.Frames(52);
		Assert.NotNull(GameObject.Find("Hands/Basketball(Clone)"));
		Host.Frames(50);
		Assert.False(ball);
	}

	[Fact]
	public void BasketballLevelManagerOpensTheNextLevelOnItsButton()
	{
		BasketballScene();
		// The next level's name is set on the manager; its GoToNextLevel message loads that name.
		Object.FindObjectOfType<Basketball_LevelManager>().NextLevelName = "Basketball_Level_03";
		Host.Message("LevelManager", "GoToNextLevel");
		Host.Frame();
		Assert.Equal("Basketball_Level_03", Host.Loads[0]);
	}

	// ---- FruitCutter: fruit is thrown in, a mouse drag across it slices it (score), slicing a bomb costs health;
	// the level ends when the minute is up or the health is gone.
	static GameObject Fruit(string name, int score)
	{
		// A fruit template whose FruitSlicer holds its score, the half it leaves and a juice
		// effect; the bomb test passes -1.
		GameObject fruit = Prefab(name, typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer));
		FruitSlicer slicer = fruit.AddComponent<FruitSlicer>();
		slicer.Score = score;
		slicer.SlicedObject = Prefab(name + "Half", typeof(Rigidbody));
		slicer.SliceEffect = Prefab("Juice");
		return fruit;
	}

	void FruitCutterScene(GameObject fruit)
	{
		ProfilePrefs.SetInt("FruitCutter_LevelOptsInt", 10);
		cam.gameObject.AddComponent<Animation>();
		Make<FruitCutterMain>("Main", m =>
		{
			m.Fruits = new Object[] { fruit };
			// Fruit is thrown within the square from (-4, 4) to (4, -4).
			m.TopLeft = Body("TopLeft", new Vector3(-4f, 4f, 0f)).transform;
			m.BottomRight = Body("BottomRight", new Vector3(4f, -4f, 0f)).transform;
			m.SliceEffect = new GameObject("Slash").AddComponent<LineRenderer>();
		});
		Make<FruitCutter_GUI>("GUI", g => g.GameOverGUI = new GameObject[0]);
		Host.Frame();
	}

	void Slash(FruitSlicer fruit)
	{
		// The fruit is put on the drag's path, which crosses it from x -1.5 to 1.5 at y 1, one
		// frame per step.
		fruit.transform.position = new Vector3(0f, 1f, 0f);
		Host.Mouse(cam.WorldToScreenPoint(new Vector3(-1.5f, 1f, 0f)));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.Mouse(cam.WorldToScreenPoint(new Vector3(1.5f, 1f, 0f)));
		Host.Frame();
		Host.MouseButton(0, false);
		Host.Frame();
	}

	[Fact]
	public void FruitCutterDragAcrossAFruitSlicesItForPointsUntilTheMinuteIsUp()
	{
		FruitCutterScene(Fruit("Apple", 40));
		FruitSlicer apple = Object.FindObjectOfType<FruitSlicer>();
		Slash(apple);

		Assert.False(apple);
		// Rigidbodies beyond the slicers: the two halves left by the cut apple.
		Assert.Equal(2, Object.FindObjectsOfType<Rigidbody>().Length - Object.FindObjectsOfType<FruitSlicer>().Length);
		Assert.Equal(40, CurrentMiniGame.Score);
		// Lives start at 5 and a fruit doesn't lower them.
		Assert.Equal(5, CurrentMiniGame.Lives);
		// The 2950 and 3000 frame checks bracket the end of the minute; with 40 points, above 30,
		// the level is won.
		Host.Frames(2950);
		Assert.False(CurrentMiniGame.Finished);
		Host.Frames(50);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void FruitCutterEachBombCostsHealthAndTheFifthEndsTheLevel()
	{
		FruitCutterScene(Fruit("Bomb", -1));
		// Each bomb slash costs one of five lives, with 50 frames between for the next bomb to be
		// thrown; after four, one is left.
		for (int i = 0; i < 4; i++)
		{
			Slash(Object.FindObjectOfType<FruitSlicer>());
			Host.Frames(50);
		}
		Assert.Equal(1, CurrentMiniGame.Lives);
		Assert.False(CurrentMiniGame.Finished);

		// The fifth bomb ends the level lost at once.
		Slash(Object.FindObjectOfType<FruitSlicer>());
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	// ---- Roller coaster: the rider's collector follows the arrow keys; pickups on the track spawned at its points
	// score or cost a life (and change the speed); the finish line ends the ride.
	coasterPlayer CoasterScene(params GameObject[] pickups)
	{
		// Stored option 2 for the ride; the speed is expected at 0.6 with it.
		ProfilePrefs.SetInt("RollerCoaster_LevelOptsInt", 2);
		// One spawner per pickup, each with its own SpawnPoints parent holding one point at x = 10
		// × i and Count 1, so each pickup appears once as its name plus "(Clone)".
		for (int i = 0; i < pickups.Length; i++)
		{
			GameObject points = new GameObject("SpawnPoints");
			Body("Point", new Vector3(i * 10f, 0f, 0f)).transform.parent = points.transform;
			Make<CoasterSpawner>("Spawner", c => { c.Collectables = new Object[] { pickups[i] }; c.Count = 1; c.SpawnPointsParent = points; });
		}
		Body("FinishLine", Vector3.zero, typeof(BoxCollider), typeof(coasterFinishLine));
		// The collector is tagged Player and parented under the rider.
		GameObject collector = new GameObject("Collector", typeof(BoxCollider)) { tag = "Player" };
		return Make<coasterPlayer>("coasterPlayer", p =>
		{
			collector.transform.parent = p.transform;
			p.Collector = collector.transform;
			// HitsAllowed 2 gives the two lives the tests start from.
			p.TimeGiven = 1f; p.HitsAllowed = 2; p.MobileControls = new GameObject[0];
			p.boyPlayer = Prefab("Boy", typeof(Animation));
			p.PlayerTarget = new GameObject("Car", typeof(Animation)).animation;
			p.CamPosition = new GameObject("CamPosition").transform;
		});
	}

	static GameObject Pickup(string name, CoasterCollect.Types type)
	{
		GameObject pickup = Prefab(name, typeof(BoxCollider), typeof(CoasterCollect));
		pickup.GetComponent<CoasterCollect>().Type = type;
		return pickup;
	}

	static void Ride(string pickup, GameObject collector)
	{
		// Sends the pickup's clone a trigger entry from the collector, then runs a frame.
		Host.Message(pickup + "(Clone)", "OnTriggerEnter", collector.collider);
		Host.Frame();
	}

	[Fact]
	public void CoasterArrowsMoveTheCollectorPickupsScoreAndTheFinishLineEndsTheRide()
	{
		coasterPlayer rider = CoasterScene(Pickup("coin", CoasterCollect.Types.ToCollect), Pickup("speed_down", CoasterCollect.Types.ToAvoid));
		GameObject collector = rider.Collector.gameObject;
		Host.Frame();
		Assert.Equal(0.6f, rider.AnimationSpeed);
		Host.Hold("right");
		Host.Frame();
		// One frame of the right arrow moves the collector 0.6 along local z; one frame of down
		// puts it at y -2.
		Assert.Equal(0.6f, rider.Collector.localPosition.z);
		Host.Release("right");
		Host.Hold("down");
		Host.Frame();
		Assert.Equal(-2f, rider.Collector.localPosition.y);

		Ride("coin", collector);
		Assert.Equal(10, CurrentMiniGame.Score);
		Ride("speed_down", collector);
		// speed_down takes the speed from 0.6 to 0.45 and costs one of the two lives.
		Assert.Equal(0.45f, rider.AnimationSpeed, 3);
		Assert.Equal(1, CurrentMiniGame.Lives);
		// The collected coin is gone.
		Assert.Null(GameObject.Find("coin(Clone)"));

		Host.Message("FinishLine", "OnTriggerEnter", collector.collider);
		// Crossing the finish line ends the ride at once, lost, with 10 points.
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
		// No error lines were logged during the ride.
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Error"));
	}

	[Fact]
	public void CoasterLosingTheLastLifeEndsTheRideLostAndStopsIt()
	{
		GameObject rock = Pickup("rock", CoasterCollect.Types.ToAvoid);
		// Two rocks from one template; each Ride finds a rock clone by that name.
		coasterPlayer rider = CoasterScene(rock, rock);
		Host.Frames(2);
		Ride("rock", rider.Collector.gameObject);
		Ride("rock", rider.Collector.gameObject);
		// After both rocks no lives are left; the level ends within 50 frames and the ride stops
		// at speed 0 within 50 more.
		Assert.Equal(0, CurrentMiniGame.Lives);
		Host.Frames(50);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
		Host.Frames(50);
		Assert.Equal(0f, rider.AnimationSpeed);
	}

	[Fact]
	public void CoasterRunningOutOfTimeLoses()
	{
		CoasterScene();
		// With TimeGiven 1 the clock reads 0 by 3001 frames, but the level ends only after up to
		// 50 more.
		Host.Frames(3001);
		Assert.Equal(0, CurrentMiniGame.TimeLeft);
		Assert.False(CurrentMiniGame.Finished);
		Host.Frames(50);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}
}
