/*
 * Builds a level with its player through Scene.PlayerLevel, then places geometry and traps beside
 * it, each a GameObject with a BoxCollider. Enter sends OnTriggerEnter by the trigger's object
 * name, and Host.Frames advances time. The tests then read health, positions, rigidbody settings,
 * lights, spawned clones, communication events and Host.Log. Each test gets its own level, player
 * collider and crate with 100 health.
 */
using System.Collections.Generic;
using DamageSystem.Base;
using Level.Characters;
using Level.Items.Keys.Base;
using Level.LevelGeometry;
using Level.Traps;
using PrefabCache;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Job 5: level geometry and traps, placed in the scene as a level would hold them, entered by the player
	// (layer 8) or by a crate (layer 0) through the trigger messages the physics engine would send.
	public class TrapsTests
	{
		readonly Level.Level level;
		readonly Collider player;
		readonly Collider crate;

		public TrapsTests()
		{
			Host.Reset();
			level = Scene.PlayerLevel(config =>
			{
				// One second of respawn delay, which the respawn tests measure in frames.
				config.CfgPlayerRespawnDelay = 1f;
				config.CfgCameraPrefab = ((Component)Host.Placeholder(typeof(Level.Controls.Camera.CameraControl), "Camera")).gameObject;
				new GameObject("Lens", typeof(Camera)).transform.parent = config.CfgCameraPrefab.transform;
			});
			player = level.PlayerCharacterInstance.collider;
			// A loose crate whose collider, rigidbody and health let traps push, teleport and hurt
			// it.
			crate = new GameObject("Crate", typeof(BoxCollider), typeof(Rigidbody), typeof(HealthProperty)).collider;
			crate.GetComponent<HealthProperty>().Health = 100;
		}

		static T Place<T>(string name, Vector3 position) where T : Component
		{
			// Every placed piece gets a BoxCollider, so it has a collider that can act as a
			// trigger.
			GameObject placed = new GameObject(name, typeof(BoxCollider));
			placed.transform.position = position;
			return placed.AddComponent<T>();
		}

		static void Enter(Component trigger, Collider visitor)
		{
			// The message is addressed by name, which is why the pieces placed in one test get
			// distinct names.
			Host.Message(trigger.name, "OnTriggerEnter", visitor);
		}

		static int Health(Collider body)
		{
			return body.GetComponent<HealthProperty>().Health;
		}

		Door LockedDoor()
		{
			Door door = Place<Door>("Door", Vector3.zero);
			// The door opens only for a player carrying the item named RedKey, and the key object
			// carries that name in CfgItemName.
			door.CfgNeededItemName = "RedKey";
			door.CfgOpenDoorAnimationTime = 0.5f;
			door.CfgDoorLock = new GameObject("Lock");
			door.CfgDoubleDoorPart1 = new GameObject("Left wing");
			door.CfgDoubleDoorPart2 = new GameObject("Right wing");
			door.CfgUnlockParticles = door.gameObject.AddComponent<ParticleSystem>();
			new GameObject("RedKey", typeof(BoxCollider)).AddComponent<Key>().CfgItemName = "RedKey";
			Host.Frame();
			return door;
		}

		[Fact]
		public void TheDoorOpensForThePlayerCarryingItsKey()
		{
			Door door = LockedDoor();
			// The player first picks up the key, then enters the door.
			Enter(GameObject.Find("RedKey").transform, player);
			Enter(door, player);
			Host.Frames(30);

			Assert.False(door.CfgDoorLock.activeSelf);
			// The open wings are turned to -90 and +90 degrees about z, which read back as 270 and
			// 90.
			Assert.Equal(270f, Mathf.Round(door.CfgDoubleDoorPart1.transform.localEulerAngles.z));
			Assert.Equal(90f, Mathf.Round(door.CfgDoubleDoorPart2.transform.localEulerAngles.z));
		}

		[Fact]
		public void TheDoorStaysLockedWithoutTheKeyAndForAnythingButThePlayer()
		{
			Door door = LockedDoor();
			// The player meets the door before taking the key, so it stays shut; the later crate
			// entry is not the player and does nothing.
			Enter(door, player);
			Enter(GameObject.Find("RedKey").transform, player);
			Enter(door, crate);
			Host.Frames(30);

			Assert.True(door.CfgDoorLock.activeSelf);
			Assert.Equal(0f, door.CfgDoubleDoorPart1.transform.localEulerAngles.z);
		}

		[Fact]
		public void TheElevatorMovesBackAndForthBetweenItsTargetsWaitingAtEach()
		{
			Elevator elevator = new GameObject("Elevator").AddComponent<Elevator>();
			// Two targets 4 apart at speed 4 take one second each way, with a 0.5 s pause at each
			// end. The three checks land mid-way, at the top and back at the bottom.
			elevator.CfgTargetPositions = new[] { Vector3.zero, new Vector3(0f, 4f, 0f) };
			elevator.CfgElevatorSpeed = 4f;
			elevator.CfgWaitTimeAtEachTargetPosition = 0.5f;

			Host.Frames(50);
			Assert.InRange(elevator.transform.position.y, 0.5f, 3.5f);
			Host.Frames(40);
			Assert.Equal(4f, elevator.transform.position.y);
			Host.Frames(75);
			Assert.Equal(0f, elevator.transform.position.y);
		}

		[Fact]
		public void APortalSendsABodyOutOfItsPartnerAtTheSameSpeedAndIgnoresItUntilTheCooldownEnds()
		{
			Portal a = Place<Portal>("PortalA", Vector3.zero);
			Portal b = Place<Portal>("PortalB", new Vector3(10f, 0f, 0f));
			// b is turned 90 degrees about z, so a body leaving b has its velocity turned too: (3,
			// 0, 0) comes out as (0, 3, 0).
			b.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
			a.CfgCorrespondingPortal = b;
			b.CfgCorrespondingPortal = a;
			// Both portals affect layer 0, the crate's layer.
			a.CfgAffectedLayers = b.CfgAffectedLayers = 1 << 0;
			crate.rigidbody.velocity = new Vector3(3f, 0f, 0f);

			Enter(a, crate);
			Assert.Equal(new Vector3(10f, 0f, 0f), crate.transform.position);
			Assert.True(crate.rigidbody.velocity == new Vector3(0f, 3f, 0f));
			// Right after the jump the crate is still in its cooldown, so entering b does not send
			// it back.
			Enter(b, crate);
			Assert.Equal(new Vector3(10f, 0f, 0f), crate.transform.position);

			// After the cooldown, b sends it back to a at the origin.
			Host.Frames(51);
			Enter(b, crate);
			Assert.Equal(Vector3.zero, crate.transform.position);
		}

		[Fact]
		public void APortalAnnouncesThePlayersTeleportAndIgnoresLayersItDoesNotAffect()
		{
			Portal a = Place<Portal>("PortalA", Vector3.zero);
			Portal b = Place<Portal>("PortalB", new Vector3(10f, 0f, 0f));
			a.CfgCorrespondingPortal = b;
			// Only layer 8 is affected, so the crate is ignored; b needs no partner for this
			// one-way jump.
			a.CfgAffectedLayers = 1 << 8;
			List<string> heard = new List<string>();
			level.CommunicationComponent.SubscribeToEvent<TeleportObjectEventArgs>("PlayerBeginTeleport", args => heard.Add("begin " + args.TeleportedObject.name));
			level.CommunicationComponent.SubscribeToEvent<TeleportObjectEventArgs>("PlayerEndTeleport", args => heard.Add("end at " + args.TeleportedObject.transform.position.x));

			Enter(a, crate);
			Assert.Equal(Vector3.zero, crate.transform.position);
			Enter(a, player);
			// The end event reports the player at x 10, so it is raised after the move.
			Assert.Equal(new[] { "begin Player(Clone)", "end at 10" }, heard);
		}

		[Fact]
		public void AKilledPlayerRespawnsAfterTheDelayAtTheSpawnPointTouchedLast()
		{
			SpawnPoint first = Place<SpawnPoint>("FirstSpawn", Vector3.zero);
			SpawnPoint second = Place<SpawnPoint>("SecondSpawn", new Vector3(10f, 0f, 0f));
			first.CfgLight = first.gameObject.AddComponent<Light>();
			second.CfgLight = second.gameObject.AddComponent<Light>();
			// Lights start off; the spawn point touched last turns its light on and the earlier
			// one's off.
			first.CfgLight.enabled = second.CfgLight.enabled = false;
			Host.Frame();
			Enter(first, player);
			Enter(second, player);
			Assert.False(first.CfgLight.enabled);
			Assert.True(second.CfgLight.enabled);

			level.Kill();
			// Still dead after 45 frames and alive after 55, so the one-second delay ends between
			// them.
			Host.Frames(45);
			Assert.False(level.PlayerCharacterAlive);
			Host.Frames(10);
			Assert.True(level.PlayerCharacterAlive);
			// The player comes back 2 units above the spawn point at x 10.
			Assert.Equal(new Vector3(10f, 2f, 0f), level.PlayerCharacterInstance.transform.position);
		}

		// The core outlives a level load: the next scene's starter spawns a new player, and that level's spawn point works.
		[Fact]
		public void InTheNextLevelAKilledPlayerRespawnsAtThatLevelsSpawnPoint()
		{
			SpawnPoint first = Place<SpawnPoint>("FirstSpawn", Vector3.zero);
			Host.Frame();
			Enter(first, player);
			// LoadLevel keeps the level object, and the new scene's player is spawned by hand, as
			// that scene's starter would spawn it.
			level.LoadLevel("Second");
			Host.Frame();
			level.SpawnNewPlayerCharacter();
			SpawnPoint second = Place<SpawnPoint>("SecondSpawn", new Vector3(10f, 0f, 0f));
			Host.Frame();

			Enter(second, level.PlayerCharacterInstance.collider);
			level.Kill();
			Host.Frames(55);
			Assert.True(level.PlayerCharacterAlive);
			Assert.Equal(new Vector3(10f, 2f, 0f), level.PlayerCharacterInstance.transform.position);
			// No error is logged across the level change.
			Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
		}

		[Fact]
		public void OnlyThePlayerActivatesASpawnPointAndWithoutOneAKilledPlayerStaysDead()
		{
			SpawnPoint spawn = Place<SpawnPoint>("Spawn", Vector3.zero);
			spawn.CfgLight = spawn.gameObject.AddComponent<Light>();
			spawn.CfgLight.enabled = false;
			Host.Frame();
			// The crate is on layer 0, so it does not activate the spawn point.
			Enter(spawn, crate);
			Assert.False(spawn.CfgLight.enabled);

			level.Kill();
			// With no spawn point touched, the player is still dead 100 frames later.
			Host.Frames(100);
			Assert.False(level.PlayerCharacterAlive);
		}

		static GravityAnomaly Anomaly()
		{
			GravityAnomaly zone = Place<GravityAnomaly>("Anomaly", Vector3.zero);
			// Layer 0 only, so the zone acts on the crate.
			zone.CfgAffectedLayers = 1 << 0;
			zone.CfgGravityVectorInsideZone = new Vector3(0f, 5f, 0f);
			zone.CfgDragInsideZone = 0.1f;
			// The effect shown on each body inside the zone; its clone is named Glow(Clone).
			zone.CfgInsideZoneEffect = (ReusableParticleSystem)Host.Placeholder(typeof(ReusableParticleSystem), "Glow");
			zone.CfgInsideZoneEffect.gameObject.AddComponent<ParticleSystem>();
			Host.Frame();
			return zone;
		}

		[Fact]
		public void AGravityAnomalyPullsABodyWithItsOwnGravityAndDragUntilItLeaves()
		{
			GravityAnomaly zone = Anomaly();
			// Drag 1 is the value the zone has to put back when the crate leaves.
			crate.rigidbody.drag = 1f;

			Enter(zone, crate);
			// The crate is moved after entering, and the glow follows it to (1, 2, 0).
			crate.transform.position = new Vector3(1f, 2f, 0f);
			Host.Frames(10);
			Assert.False(crate.rigidbody.useGravity);
			Assert.Equal(0.1f, crate.rigidbody.drag);
			// The zone's gravity of (0, 5, 0) replaces world gravity, and it has raised the y
			// velocity from 0 to 1 in 10 frames.
			Assert.Equal(1f, crate.rigidbody.velocity.y, 3);
			Assert.Equal(new Vector3(1f, 2f, 0f), GameObject.Find("Glow(Clone)").transform.position);

			Host.Message("Anomaly", "OnTriggerExit", crate);
			Host.Frames(10);
			Assert.True(crate.rigidbody.useGravity);
			Assert.Equal(1f, crate.rigidbody.drag);
			Assert.Equal(1f, crate.rigidbody.velocity.y, 3);
			Assert.Null(GameObject.Find("Glow(Clone)"));
		}

		[Fact]
		public void ABodyWithTwoCollidersKeepsTheZonesGravityUntilBothLeave()
		{
			GravityAnomaly zone = Anomaly();
			Collider lid = crate.gameObject.AddComponent<SphereCollider>();
			Enter(zone, crate);
			// The crate enters through both its box and its sphere, and it keeps the zone's
			// gravity until the second of them exits.
			Enter(zone, lid);
			Host.Message("Anomaly", "OnTriggerExit", crate);
			Host.Frame();
			Assert.False(crate.rigidbody.useGravity);
			Host.Message("Anomaly", "OnTriggerExit", lid);
			Host.Frame();
			Assert.True(crate.rigidbody.useGravity);
		}

		[Fact]
		public void ABodyDestroyedInsideAGravityAnomalyIsDroppedWithItsEffect()
		{
			GravityAnomaly zone = Anomaly();
			Enter(zone, crate);
			Host.Frame();
			// Destroyed while inside, the body is dropped by the zone along with its glow, and no
			// error is logged.
			Object.Destroy(crate.gameObject);
			Host.Frames(3);

			Assert.Null(GameObject.Find("Glow(Clone)"));
			Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
		}

		[Fact]
		public void ADamageZoneHurtsWhatEntersIt()
		{
			DamageZone zone = Place<DamageZone>("Spikes", Vector3.zero);
			zone.AffectedLayers = 1 << 8;
			zone.CfgDamage = 15;
			Host.Frame();

			Enter(zone, player);
			// 15 damage takes 100 health to 85, and the BoxCollider from Place has been made a
			// trigger.
			Assert.Equal(85, Health(player));
			Assert.True(zone.collider.isTrigger);
		}

		[Fact]
		public void ATrapIgnoresOtherLayersAndWaitsForItsCooldownOrFiresOnlyOnce()
		{
			DamageZone zone = Place<DamageZone>("Spikes", Vector3.zero);
			zone.AffectedLayers = 1 << 8;
			zone.CfgDamage = 10;
			zone.CfgCooldown = 0.5f;
			DamageZone mine = Place<DamageZone>("Mine", Vector3.zero);
			mine.AffectedLayers = 1 << 0;
			// The mine's damage is left at its default, which takes the crate from 100 to 90.
			mine.CfgActivateOnlyOnce = true;
			Host.Frame();

			// The crate is on layer 0, not 8, so it keeps 100. The player's second entry falls in
			// the 0.5 s cooldown, so only the first 10 damage counts.
			Enter(zone, crate);
			Enter(zone, player);
			Enter(zone, player);
			Assert.Equal(100, Health(crate));
			Assert.Equal(90, Health(player));
			// After 25 frames the cooldown is over, and the player drops to 80.
			Host.Frames(25);
			Enter(zone, player);
			Assert.Equal(80, Health(player));

			Enter(mine, crate);
			Host.Frames(50);
			// The one-shot mine ignores the crate even after the wait.
			Enter(mine, crate);
			Assert.Equal(90, Health(crate));
		}

		[Fact]
		public void AFallingPlatformLetsGoAndFallsWhenStoodOn()
		{
			FallingPlatform platform = Place<FallingPlatform>("Platform", Vector3.zero);
			// The joint holds the platform until the player lands; the trap then removes it and
			// turns gravity on.
			platform.gameObject.AddComponent<ConfigurableJoint>();
			platform.gameObject.AddComponent<Rigidbody>().useGravity = false;
			platform.AffectedLayers = 1 << 8;
			Host.Frame();
			Assert.True(platform.collider.isTrigger);

			Enter(platform, player);
			Host.Frame();
			Assert.Null(platform.GetComponent<ConfigurableJoint>());
			Assert.True(platform.rigidbody.useGravity);
		}

		[Fact]
		public void AnObjectSpawnerTrapSpawnsItsObjectAtItsLocalSpawnPositionEachTime()
		{
			ObjectSpawnerTrap trap = Place<ObjectSpawnerTrap>("Spawner", new Vector3(2f, 0f, 0f));
			trap.AffectedLayers = 1 << 8;
			// The local offset (0, 3, 0) from the trap at (2, 0, 0) puts each boulder at (2, 3,
			// 0).
			trap.CfgInstantiatedObjectLocalSpawnPosition = new Vector3(0f, 3f, 0f);
			trap.CfgObjectToSpawnOnTrapActivation = (ReusablePrefab)Host.Placeholder(typeof(ReusablePrefab), "Boulder");
			Host.Frame();

			Enter(trap, player);
			Host.Frame();
			Enter(trap, player);
			ReusablePrefab[] boulders = Object.FindObjectsOfType<ReusablePrefab>();
			Assert.Equal(2, boulders.Length);
			Assert.All(boulders, boulder => Assert.Equal(new Vector3(2f, 3f, 0f), boulder.transform.position));
		}

		[Fact]
		public void AStomperCrashesDownWithItsEffectAndRisesAgain()
		{
			Stomper stomper = Place<Stomper>("Stomper", new Vector3(0f, 5f, 0f));
			stomper.AffectedLayers = 1 << 8;
			// The end position is an offset: from y 5 the stomper stops at y 1, and the foot's
			// dust appears there.
			stomper.CfgStomperEndPosition = new Vector3(0f, -4f, 0f);
			stomper.CfgStomperStompVelocity = 8f;
			stomper.CfgStomperResetVelocity = 2f;
			stomper.CfgStompEffectPrefab = (ReusablePrefab)Host.Placeholder(typeof(ReusablePrefab), "Dust");
			stomper.CfgStompEffectPosition = new GameObject("Foot").transform;
			stomper.CfgStompEffectPosition.position = new Vector3(0f, 1f, 0f);
			Host.Frame();
			Assert.True(stomper.collider.isTrigger);

			Enter(stomper, player);
			Host.Frames(26);
			Assert.InRange(stomper.transform.position.y, 1f, 1.1f);
			Assert.Equal(new Vector3(0f, 1f, 0f), GameObject.Find("Dust(Clone)").transform.position);
			// Rising at 2, a quarter of the stomp speed, takes longer, so 60 frames leave it
			// mid-way and 120 bring it back to 5.
			Host.Frames(60);
			Assert.InRange(stomper.transform.position.y, 1.5f, 4.5f);
			Host.Frames(60);
			Assert.Equal(5f, stomper.transform.position.y);
		}
	}
}
