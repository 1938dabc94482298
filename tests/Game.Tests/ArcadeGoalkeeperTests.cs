/*
 * Checks the goalkeeper arcade. Saved balls score under a growing multiplier, and a goal costs a
 * ball, resets the multiplier, cracks the glass, vibrates and shakes the camera. A ball that
 * leaves the field just disappears. The constructor builds the UI planes with their clips, the
 * ball counter, the multiplier bar, the score and a tagged main camera, and runs one frame so
 * these start before any ball exists. The fields keep those components for the asserts.
 */
using System;
using UnityEngine;
using Xunit;

public class ArcadeGoalkeeperTests
{
	readonly UIBallController balls;
	readonly UIMultiplierController multiplier;
	readonly ScoreController score;
	readonly Transform ui;

	// The goalkeeper scene: UI planes, ball counter, multiplier bar, score and the shaking camera.
	public ArcadeGoalkeeperTests()
	{
		Host.Reset();
		OptionsManager.isVibration = true;
		ui = new GameObject("UI").transform;
		foreach (string plane in new[] { "SavedPlane", "GoalPlane", "OutPlane" })
		{
			GameObject g = new GameObject(plane, typeof(Animation));
			// Only SavedPlane gets the short clip name, and the save assertion checks that this
			// short clip is playing.
			g.animation.clip = new AnimationClip { name = plane == "SavedPlane" ? "animUIDynamicScaleShort" : "animUIDynamicScale", length = 1f };
			g.transform.parent = ui;
		}
		balls = new GameObject("BallsUI").AddComponent<UIBallController>();
		multiplier = new GameObject("MultiplierBar").AddComponent<UIMultiplierController>();
		score = new GameObject("Score").AddComponent<ScoreController>();
		new GameObject("Main Camera", typeof(Camera), typeof(CameraShake)) { tag = "MainCamera" }.transform.position = new Vector3(0f, 1f, -10f);
		Host.Frame();
	}

	static GameObject Ball()
	{
		GameObject ball = new GameObject("Ball", typeof(SphereCollider), typeof(Rigidbody), typeof(AudioSource));
		// The ball stays inactive while BallController is added and glassCrack is filled, so the
		// component's Awake and OnEnable run only after the field is set.
		ball.SetActive(false);
		ball.AddComponent<BallController>().glassCrack = new[] { (GameObject)Host.Placeholder(typeof(GameObject), "Crack") };
		ball.SetActive(true);
		return ball;
	}

	static Collision Hit(string name, Vector3 point = default(Vector3))
	{
		GameObject other = new GameObject(name, typeof(BoxCollider), typeof(Animation));
		// The single contact point carries where a goal was hit, and the crack is placed there.
		return new Collision { collider = other.collider, contacts = new[] { new ContactPoint { point = point } } };
	}

	[Fact]
	public void SavesScoreTimesAGrowingMultiplierAndAGoalCostsABallAndResetsIt()
	{
		for (int i = 0; i < 2; i++)
		{
			GameObject saved = Ball();
			saved.SendMessage("OnCollisionEnter", Hit("Glove"));
			// The save wait ends between 99 and 101 frames after the glove touch: the ball still
			// has its collider at 99 and has lost it by 101.
			Host.Frames(99);
			Assert.NotNull(saved.collider);
			Host.Frames(2);
			Assert.Null(saved.collider);
		}
		// The checked total 150 after two saves equals 50 × 1 + 50 × 2, and the next test's 500 at
		// multiplier 10 equals 50 × 10.
		Assert.Equal(150, score.score);
		Assert.Equal(2, multiplier.multiplier);
		Assert.Equal(3, score.scoreMultiplier);
		Assert.True(ui.Find("SavedPlane").animation.IsPlaying("animUIDynamicScaleShort"));

		Vector3 camera = Camera.main.transform.position;
		GameObject goal = Ball();
		goal.SendMessage("OnCollisionEnter", Hit("Goal", new Vector3(1f, 2f, 5f)));
		Host.Frame();
		Assert.True(goal == null);
		Assert.Equal(4, balls.balls);
		Assert.Equal(1, multiplier.multiplier);
		Assert.Equal(new Vector3(1f, 2f, 5f), GameObject.Find("Crack(Clone)").transform.position);
		// The crack sits at the contact point and is turned to 270 degrees about x, checked to two
		// decimals.
		Assert.Equal(270f, GameObject.Find("Crack(Clone)").transform.eulerAngles.x, 2);
		Assert.True(ui.Find("GoalPlane").animation.IsPlaying("animUIDynamicScale"));
		Assert.Contains("Handheld.Vibrate", Host.Log);
		Assert.NotEqual(camera, Camera.main.transform.position);
	}

	[Fact]
	public void EachGloveTouchRestartsTheSaveWaitAndTheMultiplierStopsAtTen()
	{
		score.scoreMultiplier = 10;
		GameObject ball = Ball();
		ball.SendMessage("OnCollisionEnter", Hit("Glove"));
		// The second touch at frame 80 restarts the wait. At frame 160, already past 100 frames
		// from the first touch, the ball is still there, and it is gone by frame 190.
		Host.Frames(80);
		ball.SendMessage("OnCollisionEnter", Hit("Glove"));
		Host.Frames(80);
		Assert.NotNull(ball.collider);
		Host.Frames(30);
		Assert.Null(ball.collider);
		Assert.Equal(500, score.score);
		Assert.Equal(10, score.scoreMultiplier);
	}

	[Fact]
	public void ABallOutOfBoundsIsGoneWithoutCostAndNoVibrationWhenItIsOff()
	{
		OptionsManager.isVibration = false;
		Ball().SendMessage("OnTriggerEnter", Hit("Out").collider);
		Ball().SendMessage("OnCollisionEnter", Hit("Goal"));
		Host.Frame();
		Assert.Null(GameObject.Find("Ball"));
		Assert.True(ui.Find("OutPlane").animation.IsPlaying("animUIDynamicScale"));
		Assert.Equal(4, balls.balls);
		Assert.DoesNotContain("Handheld.Vibrate", Host.Log);
	}
}
