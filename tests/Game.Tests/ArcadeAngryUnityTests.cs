/*
 * Drives the AngryUnity mini-game through the scripted host and checks what it reports. Each test
 * starts from a reset host, empty profile prefs and a fresh round, builds a level and a launcher,
 * then steps frames, mouse input and collision messages before asserting on score, lives, saved
 * prefs, tags and which objects remain. Slingshot, Block and Hit build the scene and feed it
 * collisions. PhysicsStep delivers a hit from FixedUpdate, so anything the block destroys goes at
 * that frame's end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeAngryUnityTests
{
	/// <summary>
	/// Runs before every test, so scores, saved keys and lives from one test cannot carry over into
	/// the next; the two levels are what LevelIndex 0 and 1 pick between.
	/// </summary>
	public ArcadeAngryUnityTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.levels = new List<CurrentMiniGame.Level> { new CurrentMiniGame.Level { levelOpts = "3" }, new CurrentMiniGame.Level { levelOpts = "1" } };
		CurrentMiniGame.Reset(MiniGameScoreHandler.AngryUnity, 0);
	}

	// The launcher "fire", its bird, the camera and the level the level creator builds.
	static fire Slingshot(GameObject level)
	{
		// The same level fills both slots, one for each entry set in CurrentMiniGame.levels.
		Make<AngryUnity_LevelCreator>("Level creator", c => c.LevelGroups = new UnityEngine.Object[] { level, level });
		// The MainCamera tag lets Camera.main resolve, and z = -10 puts the world origin in view,
		// so WorldToScreenPoint gives usable mouse positions.
		GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(camera)) { tag = "MainCamera" };
		cam.transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("target");
		// The bird is a placeholder prefab; the tests later look up its spawned copies by the name
		// "Bird(Clone)".
		GameObject bird = (GameObject)Host.Placeholder(typeof(GameObject), "Bird");
		foreach (Type t in new[] { typeof(SphereCollider), typeof(Rigidbody), typeof(Animation), typeof(GUI2) }) bird.AddComponent(t);
		return Make<fire>("fire", f => { f.Bird = bird; f.gameObject.AddComponent<BoxCollider>(); f.gameObject.AddComponent<AudioSource>(); f.gameObject.AddComponent<Animation>(); });
	}

	/// <summary>
	/// Enemies pass the "Enemy" tag, and kind is the material script that reacts to hits.
	/// </summary>
	static GameObject Block(Type kind, string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject block = new GameObject(name, typeof(BoxCollider), typeof(Rigidbody), typeof(MeshRenderer), kind) { tag = tag };
		block.transform.parent = parent;
		return block;
	}

	/// <summary>
	/// speed is set as the block's own velocity along x just before the message, and force arrives
	/// as impactForceSum.x; the default sender name matches a spawned bird.
	/// </summary>
	static void Hit(GameObject block, float speed, string by = "Bird(Clone)", float force = 0f)
	{
		block.rigidbody.velocity = new Vector3(speed, 0f, 0f);
		block.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject(by, typeof(SphereCollider)).collider, impactForceSum = new Vector3(force, 0f, 0f) });
	}

	// The engine's physics step: the hit reaches the block inside a frame, so what the block destroys goes at that frame's end.
	class PhysicsStep : MonoBehaviour
	{
		public GameObject block;
		public float speed;
		public string by;
		/// <summary>
		/// Removing itself after one FixedUpdate delivers the hit exactly once.
		/// </summary>
		void FixedUpdate() { Hit(block, speed, by); Destroy(this); }
	}

	[Fact]
	public void ADraggedShotFliesAndItsImpactsBreakBlocksAndEnemiesForScore()
	{
		GameObject level = (GameObject)Host.Placeholder(typeof(GameObject), "Level");
		Block(typeof(collisionWood), "Wood", level.transform);
		Block(typeof(collisionEnemy), "Pig", level.transform, "Enemy");
		fire launcher = Slingshot(level);
		Assert.Equal(3, CurrentMiniGame.Lives);
		// After 500 frames a bird has been spawned and one of the three lives spent on it.
		Host.Frames(500);
		GameObject bird = GameObject.Find("Bird(Clone)");
		Assert.Equal(2, CurrentMiniGame.Lives);

		// Press at the origin's screen point, then drag to x = -3: the bird follows the cursor,
		// and on release it flies at 30 along +x, ten times the 3-unit pull.
		Host.Mouse(Camera.main.WorldToScreenPoint(Vector3.zero));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(-3f, 0f, 0f)));
		Host.Frame();
		Assert.Equal(-3f, bird.transform.position.x, 1);
		Host.MouseButton(0, false);
		Host.Frame();
		Assert.Equal(new Vector3(30f, 0f, 0f), bird.rigidbody.velocity);
		Assert.Equal("Shot", bird.tag);

		GameObject wood = GameObject.Find("Wood");
		// Three impacts at speed 5, one frame apart; with the pig's force-5 hit, both are gone a
		// frame later.
		for (int i = 0; i < 3; i++) { Hit(wood, 5f); Host.Frame(); }
		Hit(GameObject.Find("Pig"), 0f, force: 5f);
		// Once the shot touches something, its tag moves from "Shot" to "OldShot".
		bird.SendMessage("OnCollisionEnter", new Collision { collider = wood.collider });
		Host.Frame();
		Assert.Null(GameObject.Find("Wood"));
		Assert.Null(GameObject.Find("Pig"));
		Assert.Equal(55, CurrentMiniGame.Score);
		Assert.Equal(5, ProfilePrefs.GetInt("AngryUnity_LevelScore_0"));
		Assert.Equal("OldShot", bird.tag);

		// One more frame starts the launcher's GameOver animation; the test then sends GameOver
		// itself, as the animation's event would.
		Host.Frame();
		Assert.True(launcher.animation.IsPlaying("GameOver"));
		Host.Message("fire", "GameOver");
		Assert.True(CurrentMiniGame.Won);
	}

	[Fact]
	public void ImpactSpeedTiersDamageOrSmashAndFlashTheGuiScore()
	{
		Texture cracked = new Texture();
		GameObject slow = Block(typeof(collisionGlass), "Slow"), damaged = Block(typeof(collisionGlass), "Damaged"), ammo = Block(typeof(collisionGlass), "By ammo"), fast = Block(typeof(collisionGlass), "Fast");
		damaged.GetComponent<collisionGlass>().Texture = (Texture2D)Host.Placeholder(typeof(Texture2D), "Cracked");
		// Four glass blocks at speeds 4.5, 8.5, 8.5 and 13.5: the slowest stays whole, the 8.5 hit
		// by a bird cracks, and the same speed from ammo or 13.5 destroys it.
		Hit(slow, 4.5f);
		Hit(damaged, 8.5f);
		Hit(ammo, 8.5f, "Ammo(Clone)");
		Hit(fast, 13.5f);
		// The GUI flash is 3 right after the hits and back to 0 two frames later; glass adds
		// nothing to the round score.
		Assert.Equal(3, ProfilePrefs.GetInt("GUI score"));
		Host.Frames(2);
		Assert.Equal(0, ProfilePrefs.GetInt("GUI score"));
		Assert.NotNull(GameObject.Find("Slow"));
		Assert.Equal(0, slow.GetComponent<collisionGlass>().damage);
		Assert.Equal(1, damaged.GetComponent<collisionGlass>().damage);
		Assert.Equal("Cracked", damaged.renderer.material.mainTexture.name);
		Assert.Null(GameObject.Find("By ammo"));
		Assert.Null(GameObject.Find("Fast"));
		Assert.Equal(0, CurrentMiniGame.Score);

		// A block smashed in a physics step still clears its flash: by ammo for each material, and wood at its top tier.
		foreach ((Type kind, float speed, string by, int flash) in new[] { (typeof(collisionGlass), 12.5f, "Ammo(Clone)", 2),
			(typeof(collisionWood), 12.5f, "Ammo(Clone)", 2), (typeof(collisionStone), 12.5f, "Ammo(Clone)", 2), (typeof(collisionWood), 14.5f, "Bird(Clone)", 3) })
		{
			// Frame runs PhysicsStep's FixedUpdate, so the flash shows in that frame and is
			// cleared by the next.
			Make<PhysicsStep>("Physics", p => { p.block = Block(kind, "Smashed"); p.speed = speed; p.by = by; });
			Host.Frame();
			Assert.Equal(flash, ProfilePrefs.GetInt("GUI score"));
			Host.Frame();
			Assert.Equal(0, ProfilePrefs.GetInt("GUI score"));
			Assert.Null(GameObject.Find("Smashed"));
		}
	}

	[Fact]
	public void WhenTheLastShotIsSpentTheRoundEndsAndEnemiesLeftMeanALoss()
	{
		// Level 1 of the two set in the constructor; here a single shot leaves no lives.
		CurrentMiniGame.LevelIndex = 1;
		GameObject level = (GameObject)Host.Placeholder(typeof(GameObject), "Level");
		Block(typeof(collisionEnemy), "Pig", level.transform, "Enemy");
		fire launcher = Slingshot(level);
		Host.Frames(160);
		GameObject bird = GameObject.Find("Bird(Clone)");
		// A press far from the bird does not launch it, yet the last life is already counted as
		// spent.
		Host.Mouse(new Vector3(900f, 700f, 0f));
		Host.MouseButton(0, true);
		Host.Frames(2);
		Assert.False(launcher.isOnFly);
		Assert.Equal(0, CurrentMiniGame.Lives);

		GameObject pig = GameObject.Find("Pig");
		// Force 3 is lighter than the force-5 hit that cleared the pig in the first test.
		Hit(pig, 0f, force: 3f);
		bird.SendMessage("OnCollisionEnter", new Collision { collider = pig.collider });
		// GameOver waits more than 200 frames after the last shot lands and starts within 270.
		Host.Frames(200);
		Assert.False(launcher.animation.IsPlaying("GameOver"));
		Host.Frames(70);
		Assert.True(launcher.animation.IsPlaying("GameOver"));
		Host.Message("fire", "GameOver");
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	[Fact]
	public void InTheMenuBlocksLoseTheirPhysics()
	{
		GameObject wood = Block(typeof(collisionWood), "Wood"), pig = Block(typeof(collisionEnemy), "Pig");
		// A nonzero "isInPlay" prompts blocks to drop their physics on the next frame.
		ProfilePrefs.SetInt("isInPlay", 5);
		Host.Frame();
		Assert.Null(wood.rigidbody);
		Assert.Null(pig.collider);
	}
}
