/*
 * Plays the air hockey mini-game through the scene host and checks what it should produce. Each
 * test starts from a reset host, cleared profile prefs and a fresh air hockey score, builds a
 * table under a top-down camera with a puck named "Sphere", then feeds mouse positions, trigger
 * and collision messages and frames. The asserts expect the paddle to follow the pointer, ten
 * goals to end the match for either side, the puck speed to be held to 9.5 and served again after
 * a goal, a hard computer to close on the puck faster, and a wall to push the puck back and spark.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeAirHockeyTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test and no
	/// objects, saved options or points carry over from another test.
	/// </summary>
	public ArcadeAirHockeyTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.Reset(MiniGameScoreHandler.AirHockey, 0);
	}

	/// <summary>
	/// The tests use these boxes both as the table planes and as goal triggers; goals are told
	/// apart only by the names given here.
	/// </summary>
	static Collider Box(string name, Vector3 position, Vector3 size)
	{
		BoxCollider box = new GameObject(name).AddComponent<BoxCollider>();
		box.transform.position = position;
		box.size = size;
		return box;
	}

	// The puck "Sphere" with its goal keeper script, on a table seen from above.
	static GameObject Table()
	{
		// The camera hangs 5 above the table centre at x 1.2, z 2.5, turned 90 degrees about x so
		// it looks straight down onto the table.
		Camera cam = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		cam.transform.position = new Vector3(1.2f, 5f, 2.5f);
		cam.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		Box("Plane", new Vector3(1.2f, -0.6f, 2.5f), new Vector3(4f, 0.02f, 6f)).enabled = false;
		Box("PlaneBG", new Vector3(1.2f, -0.6f, 2.5f), new Vector3(40f, 0.02f, 60f)).enabled = false;
		// The puck must be named "Sphere", because every goal in these tests is delivered as a
		// message to the object of that name.
		GameObject puck = new GameObject("Sphere", typeof(SphereCollider), typeof(Rigidbody), typeof(maxRigidBodyVelocity));
		puck.transform.position = new Vector3(1.2f, -0.6f, 3.5f);
		return puck;
	}

	[Fact]
	public void ThePaddleFollowsTheMouseAndTheFirstToTenGoalsWins()
	{
		Table();
		// Prefabs from Host.Placeholder; the manager is expected to instantiate them, and the test
		// finds the copies as "Player(Clone)" and "AI(Clone)".
		GameObject player = (GameObject)Host.Placeholder(typeof(GameObject), "Player"), ai = (GameObject)Host.Placeholder(typeof(GameObject), "AI");
		player.AddComponent<movePlayer>();
		ai.AddComponent<moveAI>();
		Make<singlePlayerMenager>("Manager", m => { m.PlayerPrefab = player; m.AIPrefab = ai; });
		GUIText playerLabel = new GameObject("PlayerText", typeof(GUIText), typeof(PlayerText)).guiText, aiLabel = new GameObject("AiText", typeof(GUIText), typeof(AiText)).guiText;
		// After two frames this pointer position is expected to put the player paddle at x 1.2, z
		// 2.5, right under the camera at the table centre.
		Host.Mouse(new Vector3(512f, 344f, 0f));
		Host.Frames(2);
		Vector3 paddle = GameObject.Find("Player(Clone)").transform.position;
		Assert.Equal(1.2f, paddle.x, 3);
		Assert.Equal(2.5f, paddle.z, 3);
		Assert.NotNull(GameObject.Find("AI(Clone)"));

		Collider playerGoal = Box("GOALplayer", Vector3.zero, Vector3.one), aiGoal = Box("GOALai", Vector3.zero, Vector3.one);
		// Nine goals in GOALplayer count as nine player points, with a frame after each so every
		// goal is handled on its own.
		for (int i = 0; i < 9; i++) { Host.Message("Sphere", "OnTriggerEnter", playerGoal); Host.Frame(); }
		Host.Message("Sphere", "OnTriggerEnter", aiGoal);
		Host.Frames(2);
		Assert.Equal(9, CurrentMiniGame.PlayerPoints);
		Assert.Equal(1, CurrentMiniGame.OpponentPoints);
		// Nine player goals against one for the computer are expected to give a score of 180, with
		// labels of the form "Player  9" and "Ai  1", two spaces after the name.
		Assert.Equal(180, CurrentMiniGame.Score);
		Assert.Equal("Player  9", playerLabel.text);
		Assert.Equal("Ai  1", aiLabel.text);
		Assert.False(CurrentMiniGame.Finished);

		// The tenth player goal ends the match as a win.
		Host.Message("Sphere", "OnTriggerEnter", playerGoal);
		Host.Frames(2);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void TheComputerWinsAtTenToo()
	{
		Table();
		// One prefab serves as both paddles, and setting pointAI to 9 means a single GOALai goal
		// brings the computer to ten and a loss.
		Make<singlePlayerMenager>("Manager", m => { m.PlayerPrefab = m.AIPrefab = (GameObject)Host.Placeholder(typeof(GameObject), "Paddle"); m.pointAI = 9; });
		Host.Message("Sphere", "OnTriggerEnter", Box("GOALai", Vector3.zero, Vector3.one));
		Host.Frame();
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	[Fact]
	public void ThePuckIsCappedAtNineAndAHalfAndServedAfterAGoal()
	{
		GameObject puck = Table();
		// A speed of 20 straight along z must be cut to a magnitude of 9.5 within one frame.
		puck.rigidbody.velocity = new Vector3(0f, 0f, 20f);
		Host.Frame();
		Assert.Equal(9.5f, puck.rigidbody.velocity.magnitude, 3);

		// After a goal the puck is expected to stop dead and be placed at the exact serve position
		// asserted below.
		Host.Message("Sphere", "OnTriggerEnter", Box("GOALai", Vector3.zero, Vector3.one));
		Host.Frame();
		Assert.Equal(Vector3.zero, puck.rigidbody.velocity);
		Assert.Equal(new Vector3(1.20771f, -0.6453364f, 1.244508f), puck.transform.position);
	}

	[Fact]
	public void TheHardComputerClosesOnThePuckFasterThanTheDefault()
	{
		Table();
		Vector3 start = new Vector3(0f, -0.6f, 4.9f), puck = new Vector3(1.2f, -0.6f, 3.5f);
		// With "hard", one frame must leave 0.92 of the start distance to the puck, a step of 4 ×
		// 0.02 of the way; an unknown option falls back to 1.75 × 0.02, leaving 0.965.
		ProfilePrefs.SetString("AirHockey_LevelOpts", "hard");
		GameObject hard = Make<moveAI>("Hard").gameObject;
		hard.transform.position = start;
		Host.Frame();
		Assert.Equal(1f - 4f * 0.02f, Vector3.Distance(hard.transform.position, puck) / Vector3.Distance(start, puck), 3);

		ProfilePrefs.SetString("AirHockey_LevelOpts", "unknown");
		GameObject easy = Make<moveAI>("Default").gameObject;
		easy.transform.position = start;
		Host.Frame();
		Assert.Equal(1f - 1.75f * 0.02f, Vector3.Distance(easy.transform.position, puck) / Vector3.Distance(start, puck), 3);
	}

	[Fact]
	public void AWallPushesThePuckBackByItsSpeedAndSparksAtTheContact()
	{
		GameObject puck = Table();
		// Speed 5 against a wall whose normal is +x: the asserted result (−2, 0, 4) is the
		// velocity moved back by 5 along the normal, since 3 − 5 = −2 while z stays 4.
		puck.rigidbody.velocity = new Vector3(3f, 0f, 4f);
		// The puck carries the spark prefab, and the wall's InstantiateOnCollision is expected to
		// spawn a copy of it exactly at the contact point.
		puck.AddComponent<PrefabOnObject>().prefab = (GameObject)Host.Placeholder(typeof(GameObject), "Spark");
		GameObject wall = new GameObject("Wall", typeof(BoxCollider), typeof(bounce), typeof(InstantiateOnCollision));
		ContactPoint contact = new ContactPoint { point = new Vector3(1f, 0f, 2f), normal = Vector3.right, otherCollider = puck.collider };
		// SendMessage runs the handlers at once, so both asserts hold without stepping a frame.
		wall.SendMessage("OnCollisionEnter", new Collision { collider = puck.collider, contacts = new[] { contact } });
		Assert.Equal(new Vector3(-2f, 0f, 4f), puck.rigidbody.velocity);
		Assert.Equal(contact.point, GameObject.Find("Spark(Clone)").transform.position);
	}
}
