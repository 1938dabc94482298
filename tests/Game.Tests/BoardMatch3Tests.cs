/*
 * Builds a small falling-ball scene in code and drives it frame by frame through Host to check
 * Match3 scoring, lives and the round clock. Every test calls Scene first. Scene wires a camera
 * carrying the click script, a container carrying the spawner and its two edge points, a bottom
 * trigger holding the lives text, and a timer object. Most tests then switch the spawner off and
 * put balls in by hand with Place, so positions and counts are known. The constructor resets Host
 * and the static CurrentMiniGame fields, because those statics outlive a single test.
 */
using UnityEngine;
using Xunit;
using static Scene;

// Match3 (falling balls): spawning, a clicked group of one colour scores and bursts, lives, the 180 s clock.
public class BoardMatch3Tests
{
	Camera cam;
	/// <summary>
	/// red and blue are the prefab balls, tagged with their colour; Place clones them under
	/// container, and the tests use those clones.
	/// </summary>
	GameObject container, red, blue;
	Match3Newkiller killer;
	Match3NewwinLost clock;

	public BoardMatch3Tests()
	{
		Host.Reset();
		CurrentMiniGame.ScoreFactor = 1; CurrentMiniGame.Score = 0; CurrentMiniGame.Won = false; CurrentMiniGame.Finished = false;
		MiniGameScoreHandler.OneStarScore = 30;
		// destroyed is a static field of the click script, so it is cleared before each test along
		// with the score fields above.
		Match3Newclickdetecting.destroyed = 0;
	}

	void Scene()
	{
		GameObject particle = ((Component)Host.Placeholder(typeof(ParticleAnimator), "burst")).gameObject;
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(AudioSource));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		cam = camera.camera;
		Match3Newclickdetecting click = camera.AddComponent<Match3Newclickdetecting>();
		click.scoreParticle = ((Component)Host.Placeholder(typeof(MeshRenderer), "points")).gameObject;
		red = Ball("red", particle);
		blue = Ball("blue", particle);
		container = new GameObject("Container");
		container.transform.position = new Vector3(0, 4, 0);
		Match3Newinstantiate spawner = container.AddComponent<Match3Newinstantiate>();
		spawner.ballsArray = new[] { red.transform, blue.transform };
		spawner.Left = new GameObject("Left").transform;
		spawner.Left.position = new Vector3(-3, 4, 0);
		spawner.Right = new GameObject("Right").transform;
		spawner.Right.position = new Vector3(3, 4, 0);
		GameObject lives = new GameObject("Lives", typeof(GUIText));
		// The starting lives come from this text: after one frame the lives test expects
		// CurrentMiniGame.Lives to read 3.
		lives.guiText.text = "3";
		GameObject bottom = new GameObject("Bottom", typeof(BoxCollider));
		// The bottom object stays inactive while the killer's references are set and is then
		// activated, so the killer's Awake and OnEnable already see lives and container.
		bottom.SetActive(false);
		killer = bottom.AddComponent<Match3Newkiller>();
		killer.lives = lives.guiText;
		killer.container = container;
		bottom.SetActive(true);
		GameObject time = new GameObject("Time", typeof(AudioSource));
		clock = time.AddComponent<Match3NewwinLost>();
		clock.container = container;
		clock.particle = particle;
	}

	// A ball prefab: a small sphere whose burst script is off until a click or a touching neighbour turns it on.
	static GameObject Ball(string tag, GameObject particle)
	{
		GameObject ball = ((Component)Host.Placeholder(typeof(Rigidbody), tag)).gameObject;
		ball.tag = tag;
		((SphereCollider)ball.AddComponent(typeof(SphereCollider))).radius = 0.15f;
		ball.AddComponent<MeshRenderer>();
		ball.AddComponent<Match3Newzlock>();
		Match3Newchack burst = ball.AddComponent<Match3Newchack>();
		burst.particle = particle;
		burst.enabled = false;
		return ball;
	}

	GameObject Place(GameObject prefab, float x, float y)
	{
		// Parenting under container lets the container's child count include these balls, and the
		// round-end test expects a ball placed this way to burst too.
		GameObject ball = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
		ball.transform.parent = container.transform;
		return ball;
	}

	void Click(GameObject ball) { MouseClick(cam, ball.transform.position); }

	[Fact]
	public void BallsFallFromTheContainer_AndAClickedGroupOfOneColourBurstsAndScores()
	{
		Scene();
		// After 50 frames with the spawner running, exactly three balls are expected under the
		// container.
		Host.Frames(50);
		Assert.Equal(3, container.transform.childCount);
		// Switching the spawner off stops new balls, so only the hand-placed ones take part.
		container.GetComponent<Match3Newinstantiate>().enabled = false;
		// With radius 0.15, two balls touch when their centres are under 0.3 apart. a and b are
		// 0.25 apart, and c is about 0.24 from each of them, so the three red balls form one
		// touching group. The blue ball at x = 2 touches none of them.
		GameObject a = Place(red, -1, -2), b = Place(red, -0.75f, -2), c = Place(red, -0.875f, -1.8f), lone = Place(blue, 2, -2);
		// One frame passes before the click so the new balls are in the scene.
		Host.Frame();
		Click(a);
		// The 15 frames give the burst time to spread through the group. The three red balls score
		// 30 with ScoreFactor 1.
		Host.Frames(15);
		Assert.False(a); Assert.False(b); Assert.False(c);
		Assert.True(lone);
		Assert.Equal(30, CurrentMiniGame.Score);

		// Clicking a lone ball keeps it and takes 10 points, so the score goes from 30 to 20.
		Click(lone);
		Assert.True(lone);
		Assert.Equal(20, CurrentMiniGame.Score);
	}

	[Fact]
	public void ALoneBallCostsNothingBelowTenPoints()
	{
		Scene();
		container.GetComponent<Match3Newinstantiate>().enabled = false;
		GameObject lone = Place(blue, 2, -2);
		Host.Frame();
		Click(lone);
		Host.Frames(15);
		// At a score of 0 the lone click costs nothing, so the score stays at 0 rather than going
		// to -10.
		Assert.True(lone);
		Assert.Equal(0, CurrentMiniGame.Score);
	}

	[Fact]
	public void EachMissedBallCostsALife_AndOneMoreAtNoneEndsTheGame()
	{
		Scene();
		container.GetComponent<Match3Newinstantiate>().enabled = false;
		Host.Frame();
		Assert.Equal(3, CurrentMiniGame.Lives);
		for (int i = 0; i < 3; i++)
		{
			GameObject ball = Place(red, 0, -4);
			Host.Frame();
			// OnTriggerEnter is sent straight to the killer with the ball's collider instead of
			// letting the ball fall into the trigger.
			killer.SendMessage("OnTriggerEnter", ball.collider);
			Host.Frame();
			Assert.False(ball);
		}
		// After three misses the lives text reads 0 but the game is still running; the fourth miss
		// below ends it as lost and disables both clicking and spawning.
		Assert.Equal("0", killer.lives.text);
		Assert.Equal(0, CurrentMiniGame.Lives);
		Assert.False(CurrentMiniGame.Finished);
		killer.SendMessage("OnTriggerEnter", Place(blue, 0, -4).collider);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
		Assert.False(cam.GetComponent<Match3Newclickdetecting>().enabled);
		Assert.False(container.GetComponent<Match3Newinstantiate>().enabled);
	}

	[Fact]
	public void After180SecondsTheRoundEnds_WonByTheScore_AndTheLeftBallsBurst()
	{
		Scene();
		container.GetComponent<Match3Newinstantiate>().enabled = false;
		GameObject left = Place(red, 1, 1);
		Host.Frame();
		// A score of 40 is above the OneStarScore of 30 set in the constructor, and the round is
		// expected to end won.
		CurrentMiniGame.Score = 40;
		Host.Frames(8950);
		Assert.False(CurrentMiniGame.Finished);
		// This range implies frames of about 0.02 s: 8950 frames are 179 s of the 180 s round,
		// which leaves about 1 s. The next 100 frames, about 2 s, pass the end.
		Assert.InRange(CurrentMiniGame.TimeLeft, 0.5f, 1.5f);
		Host.Frames(100);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
		Assert.False(left);
		Assert.False(cam.GetComponent<Match3Newclickdetecting>().enabled);
	}
}
