/*
 * Plays the OldBoyDream mini-game through the scripted host: each test resets the host, the prefs
 * and the round, builds the boy from Boy, then sends button, trigger and mouse messages and steps
 * frames. The checks cover which balloon clones exist, the boy's velocity, mass and components,
 * lives and score, and whether the round ended won or lost. Further tests cover an enemy bird's
 * approach and the start menu's play, guide, quit and escape buttons.
 */
using System;
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeOldBoyDreamTests
{
	/// <summary>
	/// Order matters: Boy maps each colour to a "Ballons" prefab in this order, and the pop test
	/// expects balloons to leave from the end of it.
	/// </summary>
	static readonly string[] Colours = { "Black", "Blue", "Green", "Grey", "Yellow", "Red", "Orange", "Royal", "Violet", "White" };

	public ArcadeOldBoyDreamTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.Reset(MiniGameScoreHandler.OldBoyDream, 0);
	}

	// The boy with everything the scene puts on him; his balloon prefabs in the order the script adds their colours.
	static OldBoyControl Boy(int health = 3)
	{
		// BallHealth 10 matches the ten colours; health seeds both OldBoyHealth and the lives the
		// round shows.
		OldBoyControl boy = Make<OldBoyControl>("OldBoy", c =>
		{
			foreach (Type t in new[] { typeof(Animation), typeof(Rigidbody), typeof(BoxCollider), typeof(GuiLife), typeof(GuiGems), typeof(OldBoyGuiLife), typeof(OldBoyLifes), typeof(ScoreGemGui), typeof(BallonPush), typeof(BallonPushUp), typeof(OldBoyDie) })
				c.gameObject.AddComponent(t);
			c.fireBall = Array.ConvertAll(Colours, n => Asset("Ballons" + n));
			c.BallHealth = 10;
			c.OldBoyHealth = health;
			c.PushParticle = c.PushSound = Asset("Puff");
			c.OldBallsExplode = Asset("Burst").transform;
			c.target = new GameObject("Push target").transform;
		});
		boy.tag = "Player";
		return boy;
	}

	[Fact]
	public void TheBoyFliesUpOnBalloonsDownByPoppingThemCollectsGemsLosesLivesAndLands()
	{
		// Set before the boy exists, since the gem picked up later is worth 30 score with this
		// value.
		GuiGems.scoregem = 4;
		OldBoyControl boy = Boy();
		Host.Frame();
		Assert.Equal(3, CurrentMiniGame.Lives);
		Assert.Equal(0, CurrentMiniGame.Score);

		// Holding up for 55 frames adds the first three colours, Black, Blue and Green, but not
		// Grey.
		Host.Message("OldBoy", "flyUpPressed");
		Host.Frames(55);
		Host.Message("OldBoy", "flyUpReleased");
		Host.Frames(30);
		Assert.NotNull(GameObject.Find("BallonsGreen(Clone)"));
		Assert.Null(GameObject.Find("BallonsGrey(Clone)"));
		Assert.True(boy.rigidbody.velocity.y > 16f);

		// Holding down sets a fall of 15 for that frame; releasing it pops Green, the one added
		// last, and leaves Blue.
		Host.Message("OldBoy", "flyDownPressed");
		Host.Frame();
		Assert.Equal(-15f, boy.rigidbody.velocity.y);
		Host.Message("OldBoy", "flyDownReleased");
		Host.Frame();
		Assert.Null(GameObject.Find("BallonsGreen(Clone)"));
		Assert.NotNull(GameObject.Find("BallonsBlue(Clone)"));

		Host.Message("OldBoy", "OnTriggerEnter", Thing("Gem", "Gemme"));
		// Leaving a BirdEnemy trigger costs one life and one health; a LifePlayer trigger gives it
		// back.
		Host.Message("OldBoy", "OnTriggerExit", Thing("Bird", "BirdEnemy"));
		Assert.Equal(30, CurrentMiniGame.Score);
		Assert.Equal(2, CurrentMiniGame.Lives);
		Assert.Equal(2, boy.OldBoyHealth);
		Host.Message("OldBoy", "OnTriggerEnter", Thing("Heart", "LifePlayer"));
		Assert.Equal(3, CurrentMiniGame.Lives);
		Assert.Equal(3, boy.OldBoyHealth);

		Make<OldBoyGameEnd>("Finish", e => e.GuiWelcome = e.GuiSave = Asset("Welcome").transform);
		Host.Message("Finish", "OnTriggerEnter", boy.collider);
		// The win is not recorded after 90 frames at the finish but is within 110, along with the
		// welcome clone.
		Host.Frames(90);
		Assert.False(CurrentMiniGame.Finished);
		Host.Frames(20);
		Assert.NotNull(GameObject.Find("Welcome(Clone)"));
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void EachPopTakesTheBalloonAddedLast()
	{
		OldBoyControl boy = Boy();
		Host.Message("OldBoy", "flyUpPressed");
		// 260 frames of holding up use up all ten balloons, so BallHealth reaches 0.
		Host.Frames(260);
		Host.Message("OldBoy", "flyUpReleased");
		Assert.Equal(0, boy.BallHealth);
		for (int i = 9; i > 0; i--)
		{
			// Each loop waits 30 frames, then pops once: colour i must be gone and colour i - 1
			// still there, down to Black.
			Host.Frames(30);
			Host.Message("OldBoy", "flyDownPressed");
			Host.Frame();
			Host.Message("OldBoy", "flyDownReleased");
			Assert.Null(GameObject.Find("Ballons" + Colours[i] + "(Clone)"));
			Assert.NotNull(GameObject.Find("Ballons" + Colours[i - 1] + "(Clone)"));
		}
	}

	[Fact]
	public void LosingTheLastLifePopsEveryBalloonAndTheFallEndsTheGameLost()
	{
		OldBoyControl boy = Boy(1);
		Host.Message("OldBoy", "flyUpPressed");
		Host.Frames(30);
		// With health 1 this hit is the last life: every balloon pops, the steering and push
		// scripts are removed, only BallonPushUp stays, and gravity takes over.
		Host.Message("OldBoy", "OnTriggerExit", Thing("Bird", "BirdEnemy"));
		Host.Frame();
		Assert.Null(GameObject.Find("BallonsBlack(Clone)"));
		Assert.Null(GameObject.Find("BallonsBlue(Clone)"));
		Assert.Null(boy.GetComponent<OldBoyControl>());
		Assert.Null(boy.GetComponent<BallonPush>());
		Assert.NotNull(boy.GetComponent<BallonPushUp>());
		Assert.True(boy.rigidbody.useGravity);

		// Reaching the ground ends the round as a loss within 80 frames.
		Host.Message("OldBoy", "OnTriggerEnter", Thing("Ground", "DestroyOldBoy"));
		Host.Frames(80);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	[Fact]
	public void PoppingTheLastBalloonDropsTheBoy()
	{
		OldBoyControl boy = Boy();
		Host.Message("OldBoy", "flyUpPressed");
		Host.Frame();
		// With a single balloon, one pop drops the boy: mass 5, gravity on, and both BallonPushUp
		// and ScoreGemGui removed.
		Host.Message("OldBoy", "flyDownPressed");
		Host.Frames(30);
		Assert.Null(GameObject.Find("BallonsBlack(Clone)"));
		Assert.Null(boy.GetComponent<BallonPushUp>());
		Assert.Null(boy.GetComponent<ScoreGemGui>());
		Assert.Equal(5f, boy.rigidbody.mass);
		Assert.True(boy.rigidbody.useGravity);
	}

	[Fact]
	public void BirdsFlyInDiveToTheBoyAndBurstWhenTheyPassHim()
	{
		OldBoyControl boy = Boy();
		// The target sits 5 units up, under a FredBody child of the boy.
		Transform body = new GameObject("FredBody").transform, target = new GameObject("EnemyTarget").transform;
		body.parent = boy.transform;
		target.parent = body;
		target.position = new Vector3(0f, 5f, 0f);
		BirdEnemy bird = Make<BirdEnemy>("Bird", b =>
		{
			b.gameObject.AddComponent<Animation>(); b.gameObject.AddComponent<AudioSource>();
			b.BirdSound = new[] { (AudioClip)Host.Placeholder(typeof(AudioClip), "Tweet") };
			b.BirdParticle = b.BirdSoundDead = Asset("Feathers");
			b.smoothTime = 0.1f;
			b.transform.position = new Vector3(8f, 0f, 0f);
		});
		// From x = 8 the bird closes about 1 unit in 50 frames while climbing above y = 4 toward
		// the target.
		Host.Frames(50);
		Assert.Equal(7f, bird.transform.position.x, 2);
		Assert.True(bird.transform.position.y > 4f);

		// Leaving the boy's trigger removes the bird and leaves a "Feathers" burst.
		Host.Message("Bird", "OnTriggerExit", boy.collider);
		Host.Frame();
		Assert.Null(GameObject.Find("Bird"));
		Assert.NotNull(GameObject.Find("Feathers(Clone)"));
	}

	[Fact]
	public void TheStartMenuPlaysQuitsAndShowsTheGuideOnceAndEscapeReturnsToIt()
	{
		Make<MenuGuide>("Guide", m => { m.gameObject.AddComponent<MeshRenderer>(); m.Line1 = m.Line2 = m.Line3 = m.Line4 = m.Line5 = Asset("Line").transform; });
		Make<MenuQuit>("Quit", m => { m.gameObject.AddComponent<MeshRenderer>(); m.SoundQuit = Asset("Bye").transform; });
		Host.Frame();
		// The guide is clicked twice but only five Line clones exist, so it shows once; quit takes
		// effect between 40 and 55 frames after its click.
		Host.Message("Guide", "OnMouseDown");
		Host.Message("Quit", "OnMouseDown");
		Host.Frames(30);
		Host.Message("Guide", "OnMouseDown");
		Host.Frames(10);
		Assert.Equal(5, Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Line(Clone)").Length);
		Assert.False(Application.quit);
		Host.Frames(15);
		Assert.True(Application.quit);

		Make<MenuPlay>("Play", m => { m.gameObject.AddComponent<MeshRenderer>(); m.SoundPlay = Asset("Go").transform; });
		Host.Frame();
		Host.Message("Play", "OnMouseDown");
		Host.Frames(110);
		Make<EscapeGame>("Escape");
		Host.Hold("escape");
		Host.Frame();
		// Play loads OldBoyDream, and Escape then loads OldBoyStart, in that order.
		Assert.Equal(new[] { "OldBoyDream", "OldBoyStart" }, Host.Loads);
	}
}
