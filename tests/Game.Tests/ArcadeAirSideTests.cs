/*
 * Plays the side-scrolling air shooter through the scene host: each test resets the host, prefs
 * and score for this mini-game and saves level option "1", then builds a level with its manager,
 * camera, input plane, HUD and a ship carrying a shield capsule. Pointer moves and buttons,
 * trigger messages and frames drive the game, and the asserts expect the ship to follow the
 * pointer, bullets and rockets to damage enemies according to their level, hits to cost health
 * unless the shield is up, pickups to be capped at the rocket stock, the spawner to stop outside
 * play, and the result buttons to load levels.
 */
using System;
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeAirSideTests
{
	public ArcadeAirSideTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.Reset(MiniGameScoreHandler.AirSideScroller, 0);
		ProfilePrefs.SetString("AirSideScroller_LevelOpts", "1");
	}

	/// <summary>
	/// Every projectile and effect prefab gets a collider and a rigidbody, and a tag when the game
	/// tells objects apart by it, such as "rocket" or "enemyBullet".
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject g = (GameObject)Host.Placeholder(typeof(GameObject), name);
		g.tag = tag;
		g.AddComponent<SphereCollider>();
		g.AddComponent<Rigidbody>();
		return g;
	}

	// The level manager, the camera, the input plane, the ship with its shield, and the HUD.
	static AirSide_Player Level(int levelIndex = 0)
	{
		// The level index is saved before the manager is made, so the manager sees it when it
		// starts.
		ProfilePrefs.SetInt("AirSideScroller_LevelIndex", levelIndex);
		Make<AirSide_LevelManager>("Level", m => { m.NumberOfLevels = 15; m.LevelEnvironments = new UnityEngine.Object[0]; });
		new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0f, 0f, -9f);
		// A thin 20 by 20 box at the origin, facing the camera that sits at z −9.
		Make<AirSide_InputRecorder>("Input", r => r.gameObject.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 0.002f));
		Make<AirSide_GUI>("GUI", g => { g.MobileControls = g.WinScreen = g.LoseScreen = new GameObject[0]; g.ScoreBar_Green = new GameObject("Score bar").transform; });
		return Make<AirSide_Player>("Ship", p =>
		{
			p.gameObject.AddComponent<AudioSource>();
			// The ship starts with three rockets, which the rocket test exhausts, and a shield
			// that lasts 5.
			p.RocketsGiven = 3; p.CapsuleBonusTime = 5f;
			p.RocketPrefab = Prefab("Rocket", "rocket"); p.BulletPrefab = Prefab("Bullet", "bullet");
			// Both launch points are the ship's own transform, so bullets and rockets appear at
			// the ship.
			p.RocketLaunchPosition = p.BulletShootingPosition = p.transform;
			p.Capsule = Make<capsule>("Capsule", c => { c.gameObject.AddComponent<AudioSource>(); c.sparks = Prefab("Sparks"); }).gameObject;
			p.HealthBar = new GameObject("Health bar").transform;
			p.HealthLabel = new GameObject("Health", typeof(UILabel)).GetComponent<UILabel>();
			// The same prefab serves for sparks and explosions, on the ship here and on each enemy
			// below.
			p.Sparks = p.ExplosionPrefab = Prefab("Boom");
		});
	}

	/// <summary>
	/// The enemy level sets how much a hit does to it: a level 2 enemy survives two bullets and
	/// dies on the third, while a level 5 enemy survives a bullet but not a rocket.
	/// </summary>
	static AirSide_Enemy Enemy(string name, int level)
	{
		return Make<AirSide_Enemy>(name, e =>
		{
			e.EnemyLevel = level; e.Rewards = new GameObject[0];
			e.lifeBar = new GameObject(name + " bar").transform;
			e.sparks = e.explosionPrefab = Prefab("Boom");
			e.bulletPrefab = Prefab("Enemy bullet", "enemyBullet");
			e.bulletPlace = e.transform;
		});
	}

	[Fact]
	public void TheShipFollowsThePointerFiresAndWinsOnScoreWhenTheTimeRunsOut()
	{
		AirSide_Player ship = Level();
		// The pointer is placed over the world point (1, 2, 0); ten frames are expected to bring
		// the ship there to two decimals.
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(1f, 2f, 0f)));
		Host.Frames(10);
		Assert.Equal(1f, ship.transform.position.x, 2);
		Assert.Equal(2f, ship.transform.position.y, 2);

		// The left button fires a bullet and the right button a rocket, one frame each.
		Host.MouseButton(0, true);
		Host.Frame();
		Host.MouseButton(0, false);
		Host.MouseButton(1, true);
		Host.Frame();
		GameObject bullet = GameObject.Find("Bullet(Clone)"), rocket = GameObject.Find("Rocket(Clone)");
		Assert.NotNull(bullet);
		Assert.NotNull(rocket);

		Enemy("Wasp", 5);
		Enemy("Hornet", 5);
		Host.Frame();
		Host.Message("Wasp", "OnTriggerEnter", rocket.collider);
		Host.Message("Hornet", "OnTriggerEnter", bullet.collider);
		Host.Frame();
		Assert.Null(GameObject.Find("Wasp"));
		Assert.NotNull(GameObject.Find("Hornet"));
		// A rocket kill and a bullet hit give a score of 200 and two points, and the score bar is
		// expected to stand at a y scale of 254.
		Assert.Equal(200, CurrentMiniGame.Score);
		Assert.Equal(2, CurrentMiniGame.PlayerPoints);
		Assert.Equal(2, CurrentMiniGame.Lives);
		Assert.Equal(254f, GameObject.Find("Score bar").transform.localScale.y);

		// With no enemy left, 3000 frames are expected to run out the level time and end it as a
		// win on score.
		UnityEngine.Object.Destroy(GameObject.Find("Hornet"));
		Host.Frames(3000);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void BulletsKillOnlyPastTheEnemysResistanceAndRocketsRunOut()
	{
		Level();
		AirSide_Enemy enemy = Enemy("Wasp", 2);
		Host.Frame();
		for (int i = 0; i < 2; i++) Host.Message("Wasp", "OnTriggerEnter", Thing("Bullet", "bullet"));
		Host.Frame();
		Assert.NotNull(GameObject.Find("Wasp"));
		// Two bullets leave a quarter of the life bar; the third kills, and the asserted score
		// adds up as 20 + 20 for the hits plus 60 for the kill.
		Assert.Equal(0.25f, enemy.lifeBar.localScale.x, 3);
		Host.Message("Wasp", "OnTriggerEnter", Thing("Bullet", "bullet"));
		Host.Frame();
		Assert.Null(GameObject.Find("Wasp"));
		Assert.Equal(20 + 20 + 60, AirSide_Manager.Score);

		// Four presses, each released for a frame, but only three rockets exist, so stock ends at
		// 0 and exactly three rocket objects remain.
		for (int i = 0; i < 4; i++) { Host.MouseButton(1, true); Host.Frame(); Host.MouseButton(1, false); Host.Frame(); }
		Assert.Equal(0, AirSide_Manager.RocketsLeft);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("rocket").Length);
	}

	[Fact]
	public void HitsCostHealthUnlessTheShieldIsUpAndNoHealthLeftLoses()
	{
		AirSide_Player ship = Level();
		Host.Frame();
		// One enemy bullet is expected to leave health at 9, with no frame needed.
		Host.Message("Ship", "OnTriggerEnter", Thing("Shot", "enemyBullet"));
		Assert.Equal(9, AirSide_Manager.PlayerHealth);
		// Picking up a capsule bonus raises the shield; while it is up, an enemy touching the ship
		// and a shot striking the capsule cost no health, the shot is destroyed and sparks appear.
		Host.Message("Ship", "OnTriggerEnter", Thing("Shield", "capsuleBonus"));
		Host.Frame();
		Assert.True(ship.Capsule.activeSelf);
		Host.Message("Ship", "OnTriggerEnter", Thing("Wasp", "enemy"));
		Host.Message("Capsule", "OnTriggerEnter", Thing("Shot", "enemyBullet"));
		Host.Frame();
		Assert.Equal(9, AirSide_Manager.PlayerHealth);
		Assert.Null(GameObject.Find("Shot"));
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));

		// After 260 frames the 5-long shield is expected to be down, so three enemy hits take
		// health from 9 to 0 and lose the game.
		Host.Frames(260);
		Assert.False(ship.Capsule.activeSelf);
		for (int i = 0; i < 3; i++) Host.Message("Ship", "OnTriggerEnter", Thing("Wasp", "enemy"));
		Host.Frame();
		Assert.Equal(0, AirSide_Manager.PlayerHealth);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	[Fact]
	public void RocketPickupsRefillUpToTheStockAndBonusesDriftAtTheirEnemysSpeed()
	{
		Level();
		Host.Frames(2);
		// One rocket fired leaves 2; two pickups bring it only back to 3, the number given at the
		// start, not to 4.
		Host.MouseButton(1, true);
		Host.Frame();
		Host.Message("Ship", "OnTriggerEnter", Thing("Rockets", "rocketBonus"));
		Host.Message("Ship", "OnTriggerEnter", Thing("Rockets", "rocketBonus"));
		Assert.Equal(3, AirSide_Manager.RocketsLeft);

		GameObject bonus = new GameObject("Bonus", typeof(AirSide_Bonus));
		// A bonus told speed 2 drifts left, ending at x −2 after 50 frames.
		bonus.SendMessage("SetSpeed", 2f);
		Host.Frames(50);
		Assert.Equal(-2f, bonus.transform.position.x, 3);
	}

	[Fact]
	public void TheSpawnerSendsEnemiesFromTheTopEdgeWhilePlaying()
	{
		Level(1);
		GameObject top = new GameObject("Top"), bottom = new GameObject("Bottom");
		top.transform.position = new Vector3(6f, 3f, 0f);
		bottom.transform.position = new Vector3(6f, -3f, 0f);
		UnityEngine.Object[] kinds = new UnityEngine.Object[15];
		// Every slot holds the same prefab object, so tagging the first slot "enemy" tags all
		// fifteen kinds.
		Array.Fill(kinds, Host.Placeholder(typeof(GameObject), "Moth"));
		((GameObject)kinds[0]).tag = "enemy";
		Make<AirSide_EnemySpawner>("Spawner", s => { s.Enemies = kinds; s.Top = top.transform; s.Bottom = bottom.transform; });
		// Over 205 frames the spawner is expected to send three moths, all at x 6, the x of the
		// top and bottom markers.
		Host.Frames(205);
		GameObject[] moths = GameObject.FindGameObjectsWithTag("enemy");
		Assert.Equal(3, moths.Length);
		Assert.All(moths, m => Assert.Equal(6f, m.transform.position.x));

		// Once the game state is Lose, 300 more frames must bring no new enemy.
		AirSide_Manager.GameState = AirSide_Manager.AirSide_GameStates.Lose;
		Host.Frames(300);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("enemy").Length);
	}

	[Fact]
	public void TheResultButtonsLoadTheNextLevelOrRestart()
	{
		Make<AirSide_nextLevel>("Next");
		Host.Message("Next", "OnMouseDown");
		Host.Frame();
		Make<AirSide_restart>("Restart");
		Host.Message("Restart", "OnMouseDown");
		Host.Frame();
		// Host.Loads records each level load in order; the next-level button is expected to load
		// "#1" and restart "#0".
		Assert.Equal(new[] { "#1", "#0" }, Host.Loads);
	}
}
