/*
 * Drives the BumbleBee arcade scene with Host frames, key presses, touches and sent messages. It
 * checks the player's jumping, shooting, lives and score, the shield, the life and bonus pickups,
 * the special power's recharge, and the boss with its health bar. Each test builds its own objects
 * with Make and the Prefab and Player helpers, runs frames, then reads shared statics such as
 * CurrentMiniGame, scoreBB.score, playerScript.health and bossBee.health. The constructor clears
 * that shared state and ProfilePrefs first, because both outlive a single test.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeBumbleBeeTests
{
	public ArcadeBumbleBeeTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		// Every test starts from the BumbleBee score handler with 0 as the second argument; the
		// Lives and Score checked below are read from this record.
		CurrentMiniGame.Reset(MiniGameScoreHandler.BumbleBee, 0);
	}

	static GameObject Prefab(string name, string tag = "Untagged")
	{
		// Copies spawned from these prefabs are found later by the Unity "(Clone)" suffix, as
		// GreenBall(Clone) and Hurt(Clone) below.
		GameObject g = (GameObject)Host.Placeholder(typeof(GameObject), name);
		g.tag = tag;
		// The collider is needed because a spawned shot is handed on through its collider, as
		// shot.collider in the dragon's collision.
		g.AddComponent<SphereCollider>();
		g.AddComponent<MeshRenderer>();
		return g;
	}

	// The player as the scene links it: buttons, arrow, shield and the shots it fires.
	static playerScript Player()
	{
		// Every reference the playerScript uses is filled in inside the Make callback;
		// TouchButtonsJumpAndShoot moves the jump and shoot GUITextures made here.
		return Make<playerScript>("Player", p =>
		{
			p.gameObject.AddComponent<Rigidbody>(); p.gameObject.AddComponent<MeshRenderer>(); p.gameObject.AddComponent<AudioSource>(); p.gameObject.AddComponent<BoxCollider>();
			p.playerRunTex = p.jumpTex = new[] { new Texture() };
			// Both ball prefabs carry the greenBall tag, so a single tag search counts shots of
			// either kind.
			p.greenBall = Prefab("GreenBall", "greenBall"); p.shieldBall = Prefab("ShieldBall", "greenBall");
			p.explosion = Prefab("Explosion"); p.hurtPrefab = Prefab("Hurt");
			p.arrowTransform = new GameObject("Arrow").transform;
			p.jumpGui = new GameObject("JumpButton", typeof(GUITexture)).guiTexture;
			p.shootGui = new GameObject("ShootButton", typeof(GUITexture)).guiTexture;
			p.sheildRender = new GameObject("Shield", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
		});
	}

	[Fact]
	public void ThePlayerJumpsShootsScoresOnADragonAndLosesALifeToAnEnemy()
	{
		playerScript player = Player();
		Make<scoreBB>("Score", s => s.ScoreToAdd = 1);
		dragonEnemy dragon = Make<dragonEnemy>("Dragon", d => { d.gameObject.AddComponent<MeshRenderer>(); d.enemyTex = new[] { new Texture() }; d.explosion = Prefab("Explosion"); });
		// After ten start-up frames lives are 3, and with ScoreToAdd set to 1 the checked
		// CurrentMiniGame.Score is 1.
		Host.Frames(10);
		Assert.Equal(3, CurrentMiniGame.Lives);
		Assert.Equal(1, CurrentMiniGame.Score);

		Host.Press("space");
		Host.Frame();
		// A space press gives an upward velocity within one frame, and an e press spawns a shot
		// within the next.
		Assert.True(player.rigidbody.velocity.y > 0f);
		Host.Press("e");
		Host.Frame();
		GameObject shot = GameObject.Find("GreenBall(Clone)");
		Assert.NotNull(shot);

		// The shot hits the dragon and an enemy touches the player in the same frame. One frame
		// later both are destroyed, scoreBB.score reads 11, a life is gone and a Hurt effect
		// exists.
		dragon.SendMessage("OnCollisionEnter", new Collision { collider = shot.collider });
		Host.Message("Player", "OnTriggerEnter", Thing("Bee", "enemy"));
		Host.Frame();
		Assert.Null(GameObject.Find("Dragon"));
		Assert.Null(GameObject.Find("Bee"));
		Assert.Equal(11f, scoreBB.score);
		Assert.Equal(2, CurrentMiniGame.Lives);
		Assert.NotNull(GameObject.Find("Hurt(Clone)"));
	}

	[Fact]
	public void FallingInAHoleEndsTheGameWithTheScoreSaved()
	{
		playerScript player = Player();
		Make<scoreBB>("Score", s => s.ScoreToAdd = 5);
		Host.Frame();
		// Set after the first frame has run, so the 40 seen later comes from this assignment;
		// entering the deathHole saves exactly 40 under "score" in the same frame.
		scoreBB.score = 40;
		Host.Message("Player", "OnTriggerEnter", Thing("Hole", "deathHole"));
		Host.Frame();
		Assert.Equal(40, ProfilePrefs.GetInt("score"));
		// After 300 more frames the round is over: the player's collider is off, the score is
		// still 40, and the mini game is finished and counted as won.
		Host.Frames(300);
		Assert.False(player.collider.enabled);
		Assert.Equal(40f, scoreBB.score);
		Assert.Equal(40, CurrentMiniGame.Score);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void TheShieldSparesLivesAndFiresThreeBallsForTwentySeconds()
	{
		playerScript player = Player();
		Host.Frames(30);
		// The shield pickup arrives as a collision and the enemy as a trigger. With the shield up,
		// health stays at 3 and one shot press spawns three greenBall objects.
		player.SendMessage("OnCollisionEnter", new Collision { collider = Thing("Shield pickup", "shield") });
		Host.Message("Player", "OnTriggerEnter", Thing("Bee", "enemy"));
		Host.Press("e");
		Host.Frame();
		Assert.Equal(3, playerScript.health);
		Assert.True(player.sheildRender.enabled);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("greenBall").Length);

		// The shield is hidden again after 1000 frames, so the next enemy takes health from 3 to
		// 2.
		Host.Frames(1000);
		Assert.False(player.sheildRender.enabled);
		Host.Message("Player", "OnTriggerEnter", Thing("Bee", "enemy"));
		Assert.Equal(2, playerScript.health);
	}

	[Fact]
	public void LifePickupsStopAtSixAndBonusesCount()
	{
		Player();
		Host.Frame();
		// Five life pickups on top of 3 lives would make 8; the checked 6 is the cap.
		for (int i = 0; i < 5; i++) Host.Message("Player", "OnTriggerEnter", Thing("Heart", "life"));
		Host.Message("Player", "OnTriggerEnter", Thing("Star", "bonus"));
		Host.Frame();
		Assert.Equal(6, CurrentMiniGame.Lives);
		Assert.Equal("Bonus: 1", CurrentMiniGame.BonusText);
	}

	[Fact]
	public void TouchButtonsJumpAndShoot()
	{
		playerScript player = Player();
		// The buttons sit at the lower left and lower right in viewport units, 0.1 wide. Touches
		// at x 100 and 920 are about 0.098 and 0.898 of the 1024-pixel width that
		// ArcadeSharedPiecesTests restores.
		player.jumpGui.transform.position = new Vector3(0.1f, 0.1f, 0f);
		player.jumpGui.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		player.shootGui.transform.position = new Vector3(0.9f, 0.1f, 0f);
		player.shootGui.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		Host.Frames(30);
		Host.Touches(new Touch { position = new Vector2(100f, 75f), phase = TouchPhase.Began });
		Host.Frame();
		Assert.True(player.rigidbody.velocity.y > 0f);
		Host.Touches(new Touch { position = new Vector2(920f, 75f), phase = TouchPhase.Began });
		Host.Frame();
		Assert.NotNull(GameObject.Find("GreenBall(Clone)"));
	}

	[Fact]
	public void TheSpecialPowerFiresSixRedBallsThenWaitsForItsRecharge()
	{
		Make<specialPower>("Special", s => { s.gameObject.AddComponent<GUITexture>(); s.weapon = Prefab("Weapon"); });
		Host.Frame();
		// One w press spawns six greenBallSpecial shots. A second press five frames later adds
		// none, and a press 500 frames after that adds six more, 12 in all.
		Host.Press("w");
		Host.Frame();
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("greenBallSpecial").Length);
		Host.Frames(5);
		Host.Press("w");
		Host.Frame();
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("greenBallSpecial").Length);
		Host.Frames(500);
		Host.Press("w");
		Host.Frame();
		Assert.Equal(12, GameObject.FindGameObjectsWithTag("greenBallSpecial").Length);
	}

	[Fact]
	public void TheBossStartsWithFullHealthWhicheverOfItAndItsBarStartsFirst()
	{
		Make<bossBee>("Boss", b => { b.gameObject.AddComponent<MeshRenderer>(); b.beeTexturesPack = new[] { new Texture() }; b.fireball = Prefab("Fireball"); b.explosion = Prefab("Explosion"); });
		Make<bossBeehealthDisplay>("Boss bar", d => { d.gameObject.AddComponent<GUITexture>(); d.healthbar = new GameObject("Bar", typeof(GUITexture)).guiTexture; });
		// Here the boss and its bar are made in the same frame. The next test makes them in the
		// opposite order with a frame between, and both must end at 40 health.
		Host.Frames(2);
		Assert.Equal(40, bossBee.health);
		Assert.NotNull(GameObject.Find("Boss"));
	}

	[Fact]
	public void TheBossLosesHealthByShotKindFiresFireballsAndExplodesAtZero()
	{
		bossBeehealthDisplay display = Make<bossBeehealthDisplay>("Boss bar", d => { d.gameObject.AddComponent<GUITexture>(); d.healthbar = new GameObject("Bar", typeof(GUITexture)).guiTexture; });
		Make<scoreBB>("Score");
		Host.Frame();
		Make<bossBee>("Boss", b => { b.gameObject.AddComponent<MeshRenderer>(); b.beeTexturesPack = new[] { new Texture() }; b.fireball = Prefab("Fireball"); b.explosion = Prefab("Explosion"); });
		Host.Frame();
		Assert.Equal(40, bossBee.health);
		// One greenBall and one greenBallSpecial hit take health from 40 to 37. The bar's pixel
		// width follows as display.width * 37 / 40, checked to three decimals, and after 60 frames
		// a fireball exists at x 7.06.
		Host.Message("Boss", "OnTriggerEnter", Thing("Shot", "greenBall"));
		Host.Message("Boss", "OnTriggerEnter", Thing("Big shot", "greenBallSpecial"));
		Host.Frames(60);
		Assert.Equal(37, bossBee.health);
		Assert.Equal(40f, scoreBB.score);
		Assert.Equal(display.width * 37 / 40, display.healthbar.pixelInset.width, 3);
		Assert.Equal(7.06f, GameObject.Find("Fireball(Clone)").transform.position.x);

		// Setting health to 1 lets one greenBall hit reach zero. Within two frames the boss is
		// destroyed, an explosion is spawned and the bar's alpha is 0.
		bossBee.health = 1;
		Host.Message("Boss", "OnTriggerEnter", Thing("Shot", "greenBall"));
		Host.Frames(2);
		Assert.Null(GameObject.Find("Boss"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Equal(0f, display.healthbar.color.a);
	}
}
