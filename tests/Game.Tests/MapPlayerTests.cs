/*
 * Tests the map's player rig and the scene logic around it. This covers movement by keys, the
 * on-screen stick and the standard stick with their animation states, the follow camera, jumping,
 * checkpoints that carry a pose into the next map scene, character spawning, teleports to
 * mini-game spots, mini-game gates and map selection with tickets. Input goes in through Host as
 * held keys, mouse positions or direct messages; frames then run and positions are checked against
 * ranges. The constructor clears saved profile data and the static teleport positions so they do
 * not carry over between tests.
 */
using UnityEngine;
using Xunit;
using static Scene;

// The map player (keys, virtual stick, camera, jump, saved position, checkpoints) and the teleporters and
// mini-game starters of a map.
public class MapPlayerTests
{
	public MapPlayerTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		Teleport_Manager.MiniGameTeleportPositions.Clear();
	}

	// The map scene's player rig: the character, its feet sensor, the follow camera and the on-screen sticks.
	static playerControlScript MakePlayer(out cameraMan cam)
	{
		// The sticks and the camera are created before the player.
		new GameObject("MoveStick").AddComponent<JoyStick>();
		// Run is bound to left shift and Jump has no key. Both are 80-pixel squares at y 600 in
		// GUI coordinates, Run at x 800 and Jump at x 900.
		Button("Run", KeyCode.LeftShift, 800);
		Button("Jump", KeyCode.None, 900);
		cam = new GameObject("TP_Cam").AddComponent<cameraMan>();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		// The feet sensor goes with the player, at the bottom of its controller.
		GameObject feet = new GameObject("Feet");
		feet.transform.parent = player.transform;
		feet.transform.localPosition = new Vector3(0, -1, 0);
		feet.AddComponent<jumpLocater>();
		player.AddComponent<AnimationStateMachine>();
		return player.AddComponent<playerControlScript>();
	}

	static void Button(string name, KeyCode key, float x)
	{
		Make<JoyStick>(name + "Button", b => { b.joyName = name; b.isButton = true; b.key = key; b.area = new Rect(x, 600, 80, 80); });
	}

	[Fact]
	public void WalkingWithTheKeysMovesThePlayerForwardAndTheCameraFollowsBehind()
	{
		cameraMan cam;
		playerControlScript player = MakePlayer(out cam);
		Host.Hold("w");
		// Fifty frames of W move the player about 3 units along z. The camera stays more than 3
		// units behind and over 1 unit above, and the on-screen help lists the W control.
		Host.Frames(50);

		Assert.InRange(player.transform.position.z, 2.8f, 3.1f);
		Assert.Equal("move", player.GetComponent<AnimationStateMachine>().GetCurrentState());
		Assert.True(cam.transform.position.z < player.transform.position.z - 3f);
		Assert.True(cam.transform.position.y > player.transform.position.y + 1f);
		Assert.Contains(Host.Controls, c => c.text == "W - Forward");
	}

	[Fact]
	public void RunningStepsFasterWalkingBackStepsBackAndTheStickTurns()
	{
		cameraMan cam;
		playerControlScript player = MakePlayer(out cam);
		Host.Hold("w"); Host.Hold("left shift");
		// Running goes more than twice as far as walking in the same 50 frames. Walking back then
		// returns about 3 units, and holding D alone turns the player by 50 to 60 degrees.
		Host.Frames(50);
		Assert.InRange(player.transform.position.z, 7.5f, 8.1f);

		Host.Release("w"); Host.Release("left shift"); Host.Hold("s");
		Host.Frames(50);
		Assert.InRange(player.transform.position.z, 4.5f, 5.1f);
		Assert.Equal("WalkBack", player.GetComponent<AnimationStateMachine>().GetCurrentState());

		Host.Release("s"); Host.Hold("d");
		Host.Frames(50);
		Assert.InRange(player.transform.eulerAngles.y, 50f, 60f);
	}

	[Fact]
	public void DraggingTheOnScreenStickWalks()
	{
		cameraMan cam;
		playerControlScript player = MakePlayer(out cam);
		// The stick's area is 20,400 160x160 in GUI coordinates; its centre is 100,480, i.e. y 288 from the bottom.
		Host.Mouse(new Vector3(100, 288, 0));
		// The button goes down on the stick's centre for one frame before the pointer moves, so
		// the drag starts from the centre. Moving 80 pixels up the screen walks forward about as
		// far as the W key does.
		Host.MouseButton(0, true);
		Host.Frame();
		Host.Mouse(new Vector3(100, 368, 0));
		Host.Frames(50);

		Assert.InRange(player.transform.position.z, 2.7f, 3.1f);
		// After the release the state returns to idle within two frames.
		Host.MouseButton(0, false);
		Host.Frames(2);
		Assert.Equal("idle", player.GetComponent<AnimationStateMachine>().GetCurrentState());
	}

	[Fact]
	public void TheOtherMapCharacterWalksByTheStandardStickAndRunsWhenItIsPushedToTheEdge()
	{
		GameObject body = new GameObject("Body");
		body.AddComponent<Animation>();
		Joystick stick = new GameObject("Stick").AddComponent<Joystick>();
		playerControl player = Make<playerControl>("Player", p =>
		{
			p.gameObject.AddComponent<CharacterController>();
			// This character reads the standard Joystick, whose position is set directly. A half
			// push walks about 1.5 units in 50 frames and plays Walk; a full push runs and plays
			// Run.
			p.Player = body; p.MoveJoystick = stick; p.Speed = 4; p.Gravity = 20; p.JumpSpeed = 8; p.InputSensitivity = 0.1f;
		});
		stick.position = new Vector2(0, 0.5f);
		Host.Frames(50);
		Assert.InRange(player.transform.position.z, 1.4f, 1.6f);
		Assert.True(body.animation.IsPlaying("Walk"));
		stick.position = new Vector2(0, 1f);
		Host.Frames(50);
		Assert.InRange(player.transform.position.z, 7.3f, 7.6f);
		Assert.True(body.animation.IsPlaying("Run"));
	}

	[Fact]
	public void SpaceJumpsUpForAWhileAndThenGravityPullsDown()
	{
		cameraMan cam;
		playerControlScript player = MakePlayer(out cam);
		// One frame runs before the press so the rig has started. Ten frames after it the player
		// is above 0.5 and in the jump state, and 40 more frames bring it lower.
		Host.Frame();
		Host.Press("space");
		Host.Frames(10);
		float high = player.transform.position.y;
		Assert.True(high > 0.5f);
		Assert.Equal("jump", player.GetComponent<AnimationStateMachine>().GetCurrentState());

		Host.Frames(40);
		Assert.True(player.transform.position.y < high);
	}

	[Fact]
	public void ACheckpointSavesThePoseAndTheNextMapSceneStartsThere()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		Collider body = player.AddComponent<CharacterController>();
		player.transform.position = new Vector3(12, 1, -4);
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		new GameObject("CheckPoint").AddComponent<BoxCollider>().gameObject.AddComponent<checkPoint>();
		// Host delivers the trigger message straight to the checkpoint with the player's
		// controller, and the checkpoint saves the position and yaw.
		Host.Message("CheckPoint", "OnTriggerEnter", body);

		// After the map scene loads, a new player with PlayerPosition takes the saved pose within
		// one frame. Yaw is compared to three decimal places.
		Application.LoadLevel("Map1_main");
		Host.Frame();
		GameObject again = new GameObject("Player");
		again.AddComponent<PlayerPosition>();
		Host.Frame();

		Assert.Equal(new Vector3(12, 1, -4), again.transform.position);
		Assert.Equal(90f, again.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TheMapSceneSpawnsTheChosenCharacterAndFallsBackToTheBoy()
	{
		// Both prefabs are registered by name. The checks run with no frame in between, so
		// spawning happens as the setup component is added.
		Host.Prefabs["player&camera&Jumper"] = Host.Placeholder(typeof(GameObject), "player&camera&Jumper");
		Host.Prefabs["player&camera&Jumper_girl"] = Host.Placeholder(typeof(GameObject), "player&camera&Jumper_girl");
		// Index 1 chooses the girl's rig, and a prefab name the setup does not know falls back to
		// the boy's.
		PlayerPrefsAll.SetCurrentPlayerName(1);
		new GameObject("Setup").AddComponent<Map_InitialSetup>();
		Assert.NotNull(GameObject.Find("player&camera&Jumper_girl(Clone)"));

		PlayerPrefsAll.SetCurrentPlayerPrefab("someone else");
		new GameObject("Setup").AddComponent<Map_InitialSetup>();
		Assert.NotNull(GameObject.Find("player&camera&Jumper(Clone)"));
	}

	[Fact]
	public void ATeleportMovesThePlayerToTheSpotOfTheGame()
	{
		GameObject spot = new GameObject("BasketballSpot");
		// The teleport is sent right after the marker is made, with no frame in between, and the
		// player takes the marker's position and its 180 degree yaw.
		Make<TeleportPosition>("Marker", m =>
		{
			m.transform.parent = spot.transform;
			m.transform.position = new Vector3(40, 0, 7);
			m.transform.eulerAngles = new Vector3(0, 180, 0);
			m.Game = MiniGameScoreHandler.MiniGames.Basketball;
		});

		GameObject player = new GameObject("Player");
		player.AddComponent<Teleporter>();
		player.SendMessage("TeleportTo", MiniGameScoreHandler.MiniGames.Basketball);

		Assert.Equal(new Vector3(40, 0, 7), player.transform.position);
		Assert.Equal(180f, player.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void ATeleportPositionOfNoGameRemovesItsSpotAndAnUnknownGameLeavesThePlayer()
	{
		GameObject spot = new GameObject("UnusedSpot");
		Make<TeleportPosition>("Marker", m => { m.transform.parent = spot.transform; m.Game = MiniGameScoreHandler.MiniGames.None; });
		// One frame lets the marker set to None run, after which its parent spot is gone. A
		// teleport for a game with no marker leaves the player at 1, 2, 3.
		Host.Frame();
		Assert.Null(GameObject.Find("UnusedSpot"));

		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(1, 2, 3);
		player.AddComponent<Teleporter>();
		player.SendMessage("TeleportTo", MiniGameScoreHandler.MiniGames.TinCans);
		Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
	}

	[Fact]
	public void WalkingIntoAMiniGameTeleporterLoadsTheGamesMenu()
	{
		GameObject starter = new GameObject("BasketballStarter");
		starter.AddComponent<MiniGameStarter>().SceneName = "Basketball_Menu";
		// The gate is a child of the starter, which names the scene to load.
		Make<MiniGameTeleporter>("Gate", g => { g.transform.parent = starter.transform; g.trails = new GameObject("Trails"); });
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		Collider body = player.AddComponent<CharacterController>();
		// A frame runs before the trigger so the gate has started, and one runs after it so the
		// load is recorded.
		Host.Frame();

		Host.Message("Gate", "OnTriggerEnter", body);
		Host.Frame();
		Assert.Equal(new[] { "Basketball_Menu" }, Host.Loads);
	}

	[Fact]
	public void ChoosingAnotherMapSpendsATicketAndTheCurrentMapOnlyClosesTheSelection()
	{
		// Travelling from Map1 to Map2 spends one of the two tickets and sets the saved player
		// position to Map2's start.
		SceneDatabase.CurrentScene = SceneDatabase.Map1Scene;
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Tickets, 2);
		PlayerPrefsAll.Map2StartPosition = new Vector3(3, 0, 9);
		LoadSceneBtnCmd toMap2 = new GameObject("Map2Button").AddComponent<LoadSceneBtnCmd>();
		toMap2.Scene = SceneDatabase.Scenes.Map2;
		toMap2.SendMessage("LoadScene");
		Host.Frame();

		Assert.Equal(new[] { SceneDatabase.Map2Scene }, Host.Loads);
		Assert.Equal(1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets));
		Assert.Equal(new Vector3(3, 0, 9), PlayerPrefsAll.ReadLastPlayerPosition());

		// Choosing the map the player is already on needs the map GUIs in place. No scene loads,
		// no ticket is spent and the selection GUI is hidden.
		GUI_Manager.MapGUIGO = new GameObject("MapGUI");
		GUI_Manager.MapSelectionGUIGO = new GameObject("MapSelectionGUI");
		GUI_Manager.MapGUIGO.AddComponent<MapGUI>();
		LoadSceneBtnCmd toMap1 = new GameObject("Map1Button").AddComponent<LoadSceneBtnCmd>();
		toMap1.Scene = SceneDatabase.Scenes.Map1;
		toMap1.SendMessage("LoadScene");
		Host.Frame();

		Assert.Single(Host.Loads);
		Assert.Equal(1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets));
		Assert.False(GUI_Manager.MapSelectionGUIGO.activeSelf);
	}
}
