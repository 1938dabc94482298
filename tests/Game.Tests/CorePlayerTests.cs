/*
 * Tests the level core: a Level built from an ApplicationCoreConfig, its player character and its
 * camera. The static helpers of CorePlayerTests make the hero prefab, the camera rig and a filled
 * config, and the other two classes share them. CoreStartTests goes through ApplicationCoreStarter
 * and the Facade. The player and camera tests build a Level directly and drive it with its own
 * calls: move, jump, kill, respawn, follow and shake. Each test runs frames through Host and reads
 * velocities, positions and event counts. Every constructor resets Host so one test's objects
 * don't reach the next.
 */
using DamageSystem.Args;
using DamageSystem.Base;
using Level.Characters;
using Level.Characters.Base;
using Level.Controls.Camera;
using Level.LevelGeometry;
using UnityAdapter;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	// The core's start: the config object and the entry script on the level's scene object.
	public class CoreStartTests
	{
		public CoreStartTests() { Host.Reset(); }

		// The only test that builds the Facade: its builder can be built once per process.
		[Fact]
		public void TheStarterBuildsTheCoreSpawnsThePlayerTheCameraFollowsAndInputReachesThePlayer()
		{
			GameObject core = new GameObject("Core");
			// The starter is added last. The asserts right after it run with no frame between, so
			// the core must be built and the hero spawned by the time AddComponent returns, and
			// the config must be complete before.
			CorePlayerTests.Configure(core.AddComponent<ApplicationCoreConfig>(), CorePlayerTests.Hero(typeof(PlayerCharacter)));
			core.AddComponent<ApplicationCoreStarter>();

			Character hero = Facade.Facade.Instance.PlayerCharacterInstance;
			// Instantiate names the copy Hero(Clone); it stands at (1, 2, 0), the prefab's own
			// position.
			Assert.Equal("Hero(Clone)", hero.name);
			Assert.Equal(new Vector3(1f, 2f, 0f), hero.transform.position);
			Host.Frames(40);
			CameraControl camera = Object.FindObjectOfType<CameraControl>();
			Assert.Same(hero.transform, camera.CameraCurrentFollowTarget);
			// 40 frames let the 0.1 follow and look-at delays settle; the camera sits at the hero
			// plus the configured distance (0, 0, -10).
			Assert.True(Vector3.Distance(new Vector3(1f, 2f, -10f), camera.transform.position) < 0.01f);

			// Keyboard input must reach the hero: right gives a positive x velocity, space gives
			// exactly the hero's jump velocity, and nothing is logged as an error.
			Host.Hold("right");
			Host.Frames(2);
			Assert.True(hero.rigidbody.velocity.x > 0f);
			Host.Press("space");
			Host.Frames(2);
			Assert.Equal(hero.CfgJumpVelocity, hero.rigidbody.velocity.y);
			Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
		}
	}

	// The player character through the level: moving, jumping, dying and coming back.
	public class CorePlayerTests
	{
		public CorePlayerTests() { Host.Reset(); }

		// The level's floor under the spawn point (layer 0); the stand-in moves no body, so a test lifts the hero as
		// the jump would.
		static void Floor() { new GameObject("Floor", typeof(BoxCollider)).transform.position = new Vector3(0f, -1.5f, 0f); }

		/// <summary>
		/// Builds the hero prefab. Layer 8 and tag Player match CfgPlayerLayer and CfgPlayerTag in
		/// Configure. CfgGroundCheckLayers 1 selects layer 0, where Floor and the wall lie, within
		/// a check distance of 1. The speeds set here are the inputs the movement tests trace.
		/// HealthProperty is not added by this method; it comes with the character component, else
		/// the GetComponent line would fail.
		/// </summary>
		internal static GameObject Hero(System.Type character)
		{
			GameObject hero = (GameObject)Host.Placeholder(typeof(GameObject), "Hero");
			hero.layer = 8;
			hero.tag = "Player";
			hero.transform.position = new Vector3(1f, 2f, 0f);
			Character c = (Character)hero.AddComponent(character);
			c.DoubleJumpEnabled = true;
			c.CfgGroundCheckDistance = 1f;
			c.CfgGroundCheckLayers = 1;
			c.HorizontalSpeed = 10f;
			c.MaxGroundSpeed = 8f;
			c.AirControl = 0.1f;
			c.MaxAirSpeed = 20f;
			c.MaxAirSpeedThroughAirControl = 5f;
			hero.GetComponent<HealthProperty>().CfgMaxLifepoints = 3;
			return hero;
		}

		/// <summary>
		/// A rig whose CameraControl limits look-at rotation to 45° about x and y, with a child
		/// camera tagged MainCamera so Camera.main finds the eye the shake test reads.
		/// </summary>
		internal static GameObject CameraRig()
		{
			GameObject rig = (GameObject)Host.Placeholder(typeof(GameObject), "CameraRig");
			rig.AddComponent<CameraControl>().CfgMaxLookAtRotation = new Vector3(45f, 45f, 0f);
			GameObject eye = ((Camera)Host.Placeholder(typeof(Camera), "Eye")).gameObject;
			eye.tag = "MainCamera";
			eye.transform.parent = rig.transform;
			return rig;
		}

		/// <summary>
		/// Fills the config that both the starter and Level read; the respawn delay of 1 is traced
		/// in the respawn test.
		/// </summary>
		internal static ApplicationCoreConfig Configure(ApplicationCoreConfig config, GameObject hero)
		{
			config.CfgPlayerCharacterPrefab = hero.transform;
			config.CfgCameraPrefab = CameraRig();
			config.CfgCameraDistanceToPlayer = new Vector3(0f, 0f, -10f);
			config.CfgCameraFollowDelay = 0.1f;
			config.CfgCameraLookAtDelay = 0.1f;
			config.CfgPlayerLayer = 8;
			config.CfgPlayerTag = "Player";
			config.CfgPlayerRespawnDelay = 1f;
			return config;
		}

		/// <summary>
		/// Builds a Level without the starter; one Communication is shared by the Inventory and the
		/// Level.
		/// </summary>
		internal static Level.Level MakeLevel(GameObject hero)
		{
			ApplicationCoreConfig config = Configure(new GameObject("Core").AddComponent<ApplicationCoreConfig>(), hero);
			Communication.Communication communication = new Communication.Communication();
			return new Level.Level(communication, new Inventory.Inventory(communication, config), config);
		}

		/// <summary>
		/// Spawns the hero and runs one frame so its Start has run before the test drives it.
		/// </summary>
		static Level.Level LevelWithHero(System.Type character)
		{
			Level.Level level = MakeLevel(Hero(character));
			level.SpawnNewPlayerCharacter(Vector3.zero);
			Host.Frame();
			return level;
		}

		[Fact]
		public void ThePlayerMovesLeftAndRightAndStops()
		{
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			Rigidbody body = level.PlayerCharacterInstance.rigidbody;

			// In the air the expected speed grows one unit a frame, as HorizontalSpeed 10 times
			// AirControl 0.1: 3 after three frames. It is held at MaxAirSpeedThroughAirControl 5
			// after eight. Stopping leaves 5, with no braking in the air, and two frames of left
			// input take it back to 3.
			level.StartMoveRight();
			Host.Frames(3);
			Assert.Equal(3f, body.velocity.x, 3);
			Host.Frames(5);
			Assert.Equal(5f, body.velocity.x, 3);
			level.StopMoving();
			Host.Frames(3);
			Assert.Equal(5f, body.velocity.x, 3);
			level.StartMoveLeft();
			Host.Frames(2);
			Assert.Equal(3f, body.velocity.x, 3);
		}

		[Fact]
		public void OnTheGroundThePlayerWalksAndBrakesWhenStopped()
		{
			Floor();
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			Rigidbody body = level.PlayerCharacterInstance.rigidbody;

			// On the floor the expected speed grows 0.2 a frame: 2 after ten. One stopped frame
			// brakes it to 1.96, and one frame at input 0.5 adds 0.1, giving 2.06.
			level.StartMoveRight();
			Host.Frames(10);
			Assert.Equal(2f, body.velocity.x, 3);
			level.StopMoving();
			Host.Frame();
			Assert.Equal(1.96f, body.velocity.x, 3);
			level.StartMoveRight(0.5f);
			Host.Frame();
			Assert.Equal(2.06f, body.velocity.x, 3);
		}

		[Fact]
		public void ThePlayerJumpsFromTheGroundThenOnceMoreInTheAir()
		{
			Floor();
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			Character hero = level.PlayerCharacterInstance;
			Rigidbody body = hero.rigidbody;

			// Begin on the floor gives 10 upward. The test then lifts the hero to y 3 and zeroes
			// the velocity; the held jump still gives 10 the next frame, while after End it stays
			// 0.
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
			Host.Frame();
			Assert.Equal(10f, body.velocity.y);
			hero.transform.position = new Vector3(0f, 3f, 0f);
			body.velocity = Vector3.zero;
			Host.Frame();
			Assert.Equal(10f, body.velocity.y);
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.End));
			body.velocity = Vector3.zero;
			Host.Frame();
			Assert.Equal(0f, body.velocity.y);

			// In the air a second Begin gives one more jump of 10; after End, a third Begin gives
			// nothing.
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
			Host.Frame();
			Assert.Equal(10f, body.velocity.y);
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.End));
			body.velocity = Vector3.zero;
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
			Host.Frame();
			Assert.Equal(0f, body.velocity.y);
		}

		[Fact]
		public void InTheAirBesideAWallTheJumpPushesAwayFromItForTheWholeJump()
		{
			// The wall at x -0.95 is on the hero's left; mask 1 selects layer 0, the wall's layer.
			// The jump goes up and to the right at (10, 10, 0) and keeps that velocity the next
			// frame too.
			new GameObject("Wall", typeof(BoxCollider)).transform.position = new Vector3(-0.95f, 0f, 0f);
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			Character hero = level.PlayerCharacterInstance;
			hero.AdjecantObjectDetectionLayerMask = 1;
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
			Host.Frame();
			Assert.Equal(new Vector3(10f, 10f, 0f), hero.rigidbody.velocity);
			Host.Frame();
			Assert.Equal(new Vector3(10f, 10f, 0f), hero.rigidbody.velocity);
		}

		[Fact]
		public void AHeldJumpLiftsOnlyForTheJumpTimeAndNoAirJumpWithoutDoubleJump()
		{
			Floor();
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			Character hero = level.PlayerCharacterInstance;
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
			// Twelve held frames outlast the jump time: moved into the air and stopped, the hero
			// gets no more lift though the jump never ended.
			Host.Frames(12);
			hero.transform.position = new Vector3(0f, 3f, 0f);
			hero.rigidbody.velocity = Vector3.zero;
			Host.Frame();
			Assert.Equal(0f, hero.rigidbody.velocity.y);

			// With DoubleJumpEnabled off, a Begin in the air gives no jump.
			hero.DoubleJumpEnabled = false;
			level.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
			Host.Frame();
			Assert.Equal(0f, hero.rigidbody.velocity.y);
		}

		[Fact]
		public void AKilledPlayerRespawnsAtTheTouchedSpawnPointAfterTheDelay()
		{
			Level.Level level = MakeLevel(Hero(typeof(PlayerCharacter)));
			level.SpawnNewPlayerCharacter(Vector3.zero);
			// A trigger with SpawnPoint at (10, 0, 0); the hero touching it makes it the respawn
			// point.
			GameObject checkpoint = new GameObject("Checkpoint", typeof(BoxCollider), typeof(SpawnPoint));
			checkpoint.transform.position = new Vector3(10f, 0f, 0f);
			Host.Frame();
			Character hero = level.PlayerCharacterInstance;
			int killed = 0, respawned = 0;
			level.CharacterKilled += (s, e) => killed++;
			level.CharacterRespawned += (s, e) => respawned++;
			Host.Message("Checkpoint", "OnTriggerEnter", hero.collider);
			// Damage of 1 leaves 2 of 3 lifepoints, so the 3 after respawn shows health is
			// restored.
			hero.HealthProperty.ApplyDamage(new ApplyDamageEventArgs(1));

			level.Kill();
			Assert.False(level.PlayerCharacterAlive);
			Assert.Equal(1, killed);
			// A respawn delay of 1 falls between 45 and 55 frames: still dead after 45, alive
			// after 10 more. The same hero object is moved to (10, 2, 0) for the checkpoint at
			// (10, 0, 0).
			Host.Frames(45);
			Assert.False(level.PlayerCharacterAlive);
			Host.Frames(10);

			Assert.True(level.PlayerCharacterAlive);
			Assert.Equal(1, respawned);
			Assert.Equal(new Vector3(10f, 2f, 0f), hero.transform.position);
			Assert.Equal(3, hero.HealthProperty.Health);
		}

		[Fact]
		public void APlayerDiesOnceWhenItsHealthRunsOutAndCanBeKilledAgainAfterRespawn()
		{
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			int killed = 0;
			level.CharacterKilled += (s, e) => killed++;

			// Damage of 3 uses all of CfgMaxLifepoints; the Kill after it adds no second event, so
			// killed stays 1.
			level.PlayerCharacterInstance.HealthProperty.ApplyDamage(new ApplyDamageEventArgs(3));
			level.Kill();
			Assert.Equal(1, killed);
			Assert.False(level.PlayerCharacterAlive);

			// RespawnPlayerCharacter acts at once, without the delay, and a Kill after it counts
			// again.
			level.RespawnPlayerCharacter(Vector3.zero);
			Assert.True(level.PlayerCharacterAlive);
			level.Kill();
			Assert.Equal(2, killed);
		}

		[Fact]
		public void ANewPlayerReplacesTheOldOneAndItsEventsReachTheLevel()
		{
			Level.Level level = LevelWithHero(typeof(PlayerCharacter));
			Character old = level.PlayerCharacterInstance;
			int destroyed = 0, killed = 0;
			level.CharacterInstanceDestroyed += (s, e) => destroyed++;
			// A kill counts only if its sender is the current instance, so the count shows the new
			// hero's events reach the level.
			level.CharacterKilled += (s, e) => killed += s == (object)level.PlayerCharacterInstance ? 1 : 0;

			level.SpawnNewPlayerCharacter(new Vector3(5f, 0f, 0f));
			Host.Frame();
			level.Kill();

			// Unity's bool conversion of a destroyed object is false, so the old hero is gone,
			// with one destroyed event.
			Assert.False(old);
			Assert.Equal(1, destroyed);
			Assert.Equal(1, killed);
			Assert.Equal(new Vector3(5f, 0f, 0f), level.PlayerCharacterInstance.transform.position);
		}
	}

	// The camera through the level: made from the config's prefab, following, distance and delays, shake.
	public class CoreCameraTests
	{
		readonly Level.Level level;
		readonly Transform target;

		public CoreCameraTests()
		{
			Host.Reset();
			// Each test gets its own level, with no camera until a follow call, and a target at
			// (4, 0, 0).
			level = CorePlayerTests.MakeLevel(CorePlayerTests.Hero(typeof(PlayerCharacter)));
			target = new GameObject("Target").transform;
			target.position = new Vector3(4f, 0f, 0f);
		}

		/// <summary>
		/// A 0.01 tolerance for positions and directions that the delays approach but may not hit
		/// exactly.
		/// </summary>
		static bool Near(Vector3 expected, Vector3 actual) { return Vector3.Distance(expected, actual) < 0.01f; }

		[Fact]
		public void TheCameraFromTheConfigFollowsItsTargetAtTheConfiguredDistance()
		{
			// After 40 frames the rig, a clone of CfgCameraPrefab, sits at the target plus (0, 0,
			// -10) and looks along +z at it.
			level.CameraFollowTarget(target);
			Host.Frames(40);
			Transform camera = Object.FindObjectOfType<CameraControl>().transform;
			Assert.Equal("CameraRig(Clone)", camera.name);
			Assert.True(Near(new Vector3(4f, 0f, -10f), camera.position));
			Assert.True(Near(Vector3.forward, camera.forward));

			// Moving the target 4 to the right moves the camera as far.
			target.position = new Vector3(8f, 0f, 0f);
			Host.Frames(40);
			Assert.True(Near(new Vector3(8f, 0f, -10f), camera.position));

			// After CameraStopFollow, moving the target back leaves the camera where it was.
			level.CameraStopFollow();
			target.position = Vector3.zero;
			Host.Frames(5);
			Assert.True(Near(new Vector3(8f, 0f, -10f), camera.position));
		}

		[Fact]
		public void DistanceAndDelaysChangeHowTheCameraFollows()
		{
			level.CameraFollowTarget(target);
			Transform camera = Object.FindObjectOfType<CameraControl>().transform;
			// With both delays at 0, one frame puts the camera at target plus the new distance,
			// (4, 3, -6), facing the target.
			level.CameraFollowTargetDistance = new Vector3(0f, 3f, -6f);
			level.CameraFollowingTargetDelay = 0f;
			level.CameraLookAtTargetDelay = 0f;
			Host.Frame();
			Assert.Equal(new Vector3(4f, 3f, -6f), camera.position);
			Assert.True(Near((target.position - camera.position).normalized, camera.forward));

			// With a follow delay of 1, five frames cover only part of the 10-unit move toward x
			// 14, so the camera lands between 4.5 and 5.
			level.CameraFollowingTargetDelay = 1f;
			target.position = new Vector3(14f, 0f, 0f);
			Host.Frames(5);
			Assert.InRange(camera.position.x, 4.5f, 5f);
		}

		[Fact]
		public void TheCameraTiltsNoFurtherThanItsLimit()
		{
			level.CameraFollowTarget(target);
			// Distance (0, 10, -1) would tilt the camera down about 84° (the arctangent of 10 over
			// 1); the CfgMaxLookAtRotation x of 45 caps it at 45.
			level.CameraFollowTargetDistance = new Vector3(0f, 10f, -1f);
			level.CameraLookAtTargetDelay = 0f;
			Host.Frames(40);
			Assert.Equal(45f, Object.FindObjectOfType<CameraControl>().transform.eulerAngles.x, 3);
		}

		[Fact]
		public void AShakeMovesTheCameraForItsDurationAndAWeakerOneDoesNotCutIn()
		{
			// A shake of 0.2 seconds moves the eye, the MainCamera child, off its local origin.
			level.ShakeCamera(new Vector3(1f, 1f, 0f), 0.2f);
			Transform eye = Camera.main.transform;
			Host.Frames(3);
			Assert.NotEqual(Vector3.zero, eye.localPosition);

			// This weaker shake comes while the first runs and is dropped, not queued: once the
			// first is over, the eye rests at zero.
			level.ShakeCamera(new Vector3(0.1f, 0f, 0f), 2f);
			Host.Frames(15);
			Assert.Equal(Vector3.zero, eye.localPosition);

			// With no shake running, the same weak shake now moves the eye.
			level.ShakeCamera(new Vector3(0.1f, 0f, 0f), 2f);
			Host.Frames(3);
			Assert.NotEqual(Vector3.zero, eye.localPosition);
		}

		[Fact]
		public void AfterALevelLoadANewCameraIsMadeWithTheConfiguredDistance()
		{
			// After LoadLevel, following a new target must still give a camera at the configured
			// distance: (0, 0, -10) for Next at the origin.
			level.CameraFollowTarget(target);
			Host.Frame();
			level.LoadLevel("Second");
			Host.Frame();
			Transform next = new GameObject("Next").transform;

			level.CameraFollowTarget(next);
			Host.Frames(40);

			CameraControl camera = Object.FindObjectOfType<CameraControl>();
			Assert.Same(next, camera.CameraCurrentFollowTarget);
			Assert.True(Near(new Vector3(0f, 0f, -10f), camera.transform.position));
		}
	}
}
