/*
 * Each test builds its weapons in code and picks them up by sending the weapon an OnTriggerEnter
 * with the player's collider. Firing goes through level.UseCurrentWeapon, and the tests check
 * ammo, the bullets active in the scene, rope links and health values. The helpers depend on one
 * another in order: Weapon makes the pickup, and Hook adds a rope prefab, waits a frame, picks the
 * hook up, aims it and selects it. HitCeiling then needs exactly one bullet in flight, so it must
 * follow a fire and a frame.
 */
using System.Linq;
using DamageSystem.Base;
using Level.Characters;
using Level.Items;
using Level.Items.Weapons;
using Level.Items.Weapons.Base;
using Level.LevelGeometry;
using Level.Physics;
using Level.Projectiles;
using Level.Projectiles.Base;
using Level.Projectiles.ProjectileProperties;
using Level.Projectiles.RaycastBased.Base;
using PrefabCache;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;
using ZeroTypes.ZeroTypes.Enums;

namespace Game.Tests
{
	// Jobs 3 and 4: weapons, projectiles, the grappling hook and its ropes. The level is built as Facade builds it,
	// the player spawned from its prefab, weapons lie in the scene as pickups.
	// Physics queries test the colliders' bounds; where a hit needs a particular target, the test hands the projectile
	// the RaycastHit the weapon's ray would give.
	public class WeaponsTests
	{
		/// <summary>
		/// Built fresh for each test; every pickup, selection, fire, kill and respawn goes through
		/// this level.
		/// </summary>
		readonly Level.Level level;

		public WeaponsTests()
		{
			Host.Reset();
			level = Scene.PlayerLevel();
		}

		static RaycastProjectile Bullet(int damage = 0, float force = 0f)
		{
			RaycastProjectile bullet = (RaycastProjectile)Host.Placeholder(typeof(RaycastProjectile), "Bullet");
			bullet.CfgProjectileVelocity = 50f;
			bullet.CfgProjectileDamage = damage;
			bullet.CfgProjectileImpactForce = force;
			// The effect arrays are set empty rather than left unset; the trail test replaces them
			// with its own trail and light.
			bullet.ParticleSystems = new ReusablePrefab[0];
			bullet.Lights = new Light[0];
			bullet.TrailRenderers = new TrailRenderer[0];
			return bullet;
		}

		// A weapon lying in the level as a pickup at x = 5, with its model as a child.
		static T Weapon<T>(string name, WeaponFireingMode mode, int ammo) where T : Weapon
		{
			T weapon = new GameObject(name).AddComponent<T>();
			// The x = 5 position shows up later as the grenade's launch point: (5, 0, 0) plus the
			// launcher's relative offset (0, 1, 0) gives (5, 1, 0).
			weapon.transform.position = new Vector3(5f, 0f, 0f);
			weapon.CfgItemName = name;
			// One firing mode only; the continuous-fire test replaces this array to add a second
			// mode.
			weapon.CfgFireingModes = new[] { mode };
			// An ammo count of 0 makes a weapon that needs no ammo, as the hook is built.
			weapon.CfgRequiresAmmo = ammo > 0;
			weapon.CfgInitialAmmunition = ammo;
			// The 0.1 s delay is the one the single-fire and continuous-fire tests count shots
			// against.
			weapon.CfgDelayBetweenShots = 0.1f;
			weapon.CfgWeaponGraphics = new GameObject(name + " model");
			weapon.CfgWeaponGraphics.transform.parent = weapon.transform;
			// Only raycast-based weapons get a bullet prefab here; the grenade launcher is given
			// its projectile prefab by its own test.
			if (weapon is RaycastBasedWeapon raycastWeapon)
				raycastWeapon.CfgProjectile = Bullet();
			return weapon;
		}

		// The hook as the player holds it: at the player, aiming up (its shots fly along -forward).
		GrapplingHook Hook()
		{
			GrapplingHook hook = Weapon<GrapplingHook>("GrapplingHook", WeaponFireingMode.Single, 0);
			hook.CfgRopePrefab = RopePrefab();
			// A frame passes between creating a weapon and picking it up, as in every test that
			// uses a pickup.
			Host.Frame();
			PickUp(hook);
			hook.transform.position = Vector3.zero;
			// Rotating 90 degrees about x turns forward (0, 0, 1) into (0, -1, 0), so -forward
			// points straight up at the ceiling.
			hook.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
			// The hook is the only weapon picked up, so selecting the next one selects it.
			level.SelectNextWeapon();
			return hook;
		}

		static Rope RopePrefab()
		{
			Rope rope = (Rope)Host.Placeholder(typeof(Rope), "Rope");
			rope.CfgRopeLineRenderer = rope.gameObject.AddComponent<LineRenderer>();
			RopeLink link = (RopeLink)Host.Placeholder(typeof(RopeLink), "Link");
			link.gameObject.AddComponent<Rigidbody>();
			link.CfgLinkLength = 1f;
			// The link names itself as its own link prefab, and the rope uses the same link, so
			// every link is cloned from this one object.
			link.CfgRopeLinkPrefab = link;
			rope.CfgRopeLinkPrefab = link;
			return rope;
		}

		// What the hook's ray would report for a ceiling 4 units above the player.
		static void HitCeiling(int frames = 10)
		{
			Collider ceiling = new GameObject("Ceiling", typeof(BoxCollider)).collider;
			// The hit lies 4 units above the origin with its normal facing down; with links of
			// length 1 this gives the five links at y 4, 3, 2, 1, 0 that the hook test checks.
			RaycastHit hit = new RaycastHit { collider = ceiling, point = new Vector3(0f, 4f, 0f), normal = -Vector3.up };
			// Assert.Single fails unless exactly one bullet is active, so this must come after the
			// hook has fired and a frame has passed.
			Assert.Single(FlyingBullets()).InitializeProjectile(hit.point, hit);
			Host.Frames(frames);
		}

		static bool Hangs(Rope rope, Rigidbody body)
		{
			// The rope hangs the body when its last link has a HingeJoint connected to that body.
			return rope.Last().GetComponents<HingeJoint>().Any(joint => joint.connectedBody == body);
		}

		void PickUp(Weapon weapon)
		{
			// Addresses the weapon by its object name, which Weapon sets to the name passed in.
			Host.Message(weapon.name, "OnTriggerEnter", level.PlayerCharacterInstance.collider);
		}

		void Fire(WeaponUsageArgs.FireingState state)
		{
			level.UseCurrentWeapon(new WeaponUsageArgs(state));
		}

		static RaycastProjectile[] FlyingBullets()
		{
			// FindObjectsOfType returns only active objects, so a bullet that has been deactivated
			// no longer counts as flying.
			return Object.FindObjectsOfType<RaycastProjectile>();
		}

		[Fact]
		public void APickedUpWeaponIsSelectedAndFiresABulletThatUsesAmmoAndPushesThePlayerBack()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 5);
			thompson.CfgRecoil = 2f;
			Host.Frame();

			PickUp(thompson);
			// A picked-up weapon is hidden until it is selected.
			Assert.False(thompson.gameObject.activeSelf);
			Assert.Equal(new[] { "Thompson" }, level.WeaponsInInventory.Select(w => w.ItemName));
			Assert.Equal(5, thompson.Ammo);

			level.SelectNextWeapon();
			Assert.Same(thompson, level.ActiveWeapon);
			Assert.True(thompson.gameObject.activeSelf);

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frames(3);
			Assert.Equal(4, thompson.Ammo);
			RaycastProjectile bullet = Assert.Single(FlyingBullets());
			Assert.True(bullet.transform.position.z < 0f);
			// The bullet flies toward -z and the recoil of 2 pushes the player the other way,
			// giving a velocity of (0, 0, 2).
			Assert.Equal(new Vector3(0f, 0f, 2f), level.PlayerCharacterInstance.rigidbody.velocity);

			// Range 10 at speed 50: the bullet is through after 0.2 s.
			Host.Frames(12);
			Assert.Empty(FlyingBullets());
			// The weapon's list of active projectiles is emptied along with the scene once the
			// bullet is through.
			Assert.Empty(thompson.ActiveProjectiles);
		}

		// The level's weapons go with the level: in the next one a weapon of the same name is picked up and selected.
		[Fact]
		public void AWeaponOfTheNextLevelIsPickedUpAndSelectedAsInTheFirst()
		{
			Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 5);
			Host.Frame();
			PickUp(Object.FindObjectOfType<Thompson>());
			level.SelectNextWeapon();
			// The new level is loaded and a new player spawned before the second Thompson is
			// created and picked up.
			level.LoadLevel("Second");
			Host.Frame();
			level.SpawnNewPlayerCharacter(Vector3.zero);
			Thompson second = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 5);
			Host.Frame();

			PickUp(second);
			level.SelectNextWeapon();
			Assert.Same(second, level.ActiveWeapon);
			Assert.True(second.gameObject.activeSelf);
			// Besides the selection, the test requires that no log line starting with "Error"
			// appeared across the level change.
			Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
		}

		[Fact]
		public void NextAndPreviousStepThroughTheWeaponsWrappingAroundAndShowOnlyTheSelectedOne()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 5);
			Shotgun shotgun = Weapon<Shotgun>("Shotgun", WeaponFireingMode.Single, 5);
			Host.Frame();
			PickUp(thompson);
			PickUp(shotgun);

			// With nothing selected yet, Previous picks the last weapon picked up, the shotgun.
			level.SelectPreviousWeapon();
			Assert.Same(shotgun, level.ActiveWeapon);
			level.SelectNextWeapon();
			Assert.Same(thompson, level.ActiveWeapon);
			Assert.True(thompson.gameObject.activeSelf);
			Assert.False(shotgun.gameObject.activeSelf);
			level.SelectNextWeapon();
			Assert.Same(shotgun, level.ActiveWeapon);
			Assert.False(thompson.gameObject.activeSelf);
			// From the shotgun, the last of the two weapons, Next wraps around to the Thompson.
			level.SelectNextWeapon();
			Assert.Same(thompson, level.ActiveWeapon);
		}

		[Fact]
		public void InContinuousModeTheWeaponShootsEveryDelayUntilEndFire()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 20);
			thompson.CfgFireingModes = new[] { WeaponFireingMode.Single, WeaponFireingMode.Continuous };
			Host.Frame();
			PickUp(thompson);
			level.SelectNextWeapon();
			// Cycling moves the Thompson from its first mode, Single, to Continuous.
			thompson.CycleFireingMode();

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			// BeginFire shoots at once, so ammo drops from 20 to 19 before any frame passes.
			Assert.Equal(19, thompson.Ammo);
			Host.Frames(15);
			// Three more shots over 15 frames take the ammo to 16, and none follow EndFire.
			Assert.Equal(16, thompson.Ammo);

			Fire(WeaponUsageArgs.FireingState.EndFire);
			Host.Frames(15);
			Assert.Equal(16, thompson.Ammo);
		}

		[Fact]
		public void SingleFireShootsOncePerPressAndNotBeforeTheDelayHasPassed()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 20);
			Host.Frame();
			PickUp(thompson);
			level.SelectNextWeapon();

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			// The second BeginFire comes before the delay has passed and before any EndFire, so it
			// adds no shot.
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frames(10);
			Fire(WeaponUsageArgs.FireingState.EndFire);
			Host.Frames(10);
			Assert.Equal(19, thompson.Ammo);

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			// After EndFire and the delay, a new press fires at once: 19 becomes 18.
			Assert.Equal(18, thompson.Ammo);
		}

		[Fact]
		public void WithoutAmmoNothingIsFiredUntilAmmoIsAdded()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 1);
			Host.Frame();
			PickUp(thompson);
			level.SelectNextWeapon();
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			// The single round is spent by the first shot, so the next press finds 0 ammo and
			// fires nothing.
			Host.Frames(20);

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			Assert.Empty(FlyingBullets());
			Assert.Equal(0, thompson.Ammo);

			// Ammo is added by item name; the 2 rounds allow one shot at once, leaving 1.
			level.AddAmmoToWeapon("Thompson", 2);
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			Assert.Single(FlyingBullets());
			Assert.Equal(1, thompson.Ammo);
		}

		[Fact]
		public void ABulletThatHasFlownIsReusedForTheNextShot()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 5);
			Host.Frame();
			PickUp(thompson);
			level.SelectNextWeapon();
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			RaycastProjectile first = Assert.Single(FlyingBullets());
			Host.Frames(15);

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			// The second shot's bullet is the same instance as the first, taken back after it flew
			// rather than newly created.
			Assert.Same(first, Assert.Single(FlyingBullets()));
			Host.Frames(15);
			Assert.Empty(FlyingBullets());
		}

		[Fact]
		public void SwitchingToAnotherWeaponOrBeingKilledStopsContinuousFire()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Continuous, 50);
			Shotgun shotgun = Weapon<Shotgun>("Shotgun", WeaponFireingMode.Single, 5);
			Host.Frame();
			PickUp(thompson);
			PickUp(shotgun);
			level.SelectWeapon("Thompson");
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			level.SelectWeapon("Shotgun");
			// Switching weapons right after BeginFire leaves only the first shot, so ammo stays at
			// 49.
			Host.Frames(15);
			Assert.Equal(49, thompson.Ammo);

			level.SelectWeapon("Thompson");
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			level.Kill();
			Host.Frames(15);
			// Killing the player likewise stops fire after one shot, taking 49 to 48.
			Assert.Equal(48, thompson.Ammo);
		}

		[Fact]
		public void AShotgunFiresAllItsPelletsAndOneMuzzleFlashForOneAmmo()
		{
			Shotgun shotgun = Weapon<Shotgun>("Shotgun", WeaponFireingMode.Single, 3);
			shotgun.CfgAmountOfProjectilesPerShot = 6;
			shotgun.CfgWeaponSpread = new Vector3(0.2f, 0.2f, 0f);
			shotgun.CfgMuzzleFlash = (ReusablePrefab)Host.Placeholder(typeof(ReusablePrefab), "Flash");
			shotgun.CfgMuzzleFlashPosition = new GameObject("Barrel").transform;
			shotgun.CfgMuzzleFlashPosition.position = new Vector3(0f, 0f, -1f);
			Host.Frame();
			PickUp(shotgun);
			level.SelectNextWeapon();

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			// All six pellets are active bullets and tracked by the weapon, yet one shot costs one
			// ammo, 3 becoming 2.
			Assert.Equal(6, FlyingBullets().Length);
			Assert.Equal(6, shotgun.ActiveProjectiles.Count);
			Assert.Equal(2, shotgun.Ammo);
			// Exactly one flash clone exists, and it sits at the barrel's position (0, 0, -1).
			Assert.Equal(new Vector3(0f, 0f, -1f), Assert.Single(Object.FindObjectsOfType<ReusablePrefab>(), p => p.name == "Flash(Clone)").transform.position);
		}

		[Fact]
		public void ABulletCarriesItsTrailAndLightWhileFlyingAndLeavesTheTrailBehind()
		{
			Thompson thompson = Weapon<Thompson>("Thompson", WeaponFireingMode.Single, 5);
			ReusableParticleSystem trail = (ReusableParticleSystem)Host.Placeholder(typeof(ReusableParticleSystem), "Trail");
			trail.gameObject.AddComponent<ParticleSystem>();
			thompson.CfgProjectile.ParticleSystems = new ReusablePrefab[] { trail };
			thompson.CfgProjectile.Lights = new[] { thompson.CfgProjectile.gameObject.AddComponent<Light>() };
			Host.Frame();
			PickUp(thompson);
			level.SelectNextWeapon();

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frames(3);
			RaycastProjectile bullet = Assert.Single(FlyingBullets());
			ReusableParticleSystem flyingTrail = Object.FindObjectOfType<ReusableParticleSystem>();
			// While the bullet flies, the trail clone is parented to it and its light is on.
			Assert.Same(bullet.transform, flyingTrail.transform.parent);
			Assert.True(bullet.light.enabled);

			Host.Frames(12);
			Assert.Null(flyingTrail.transform.parent);
			// When the bullet is through, the trail is unparented and stays at the bullet's last
			// position, and the light is turned off.
			Assert.Equal(bullet.transform.position, flyingTrail.transform.position);
			Assert.False(bullet.light.enabled);
		}

		// The weapon's own raycast cannot hit here; the bullet gets the hit its ray would report.
		[Fact]
		public void ABulletThatReachesItsTargetDamagesAndPushesItAndShowsTheImpactEffect()
		{
			GameObject target = new GameObject("Crate", typeof(BoxCollider), typeof(Rigidbody), typeof(HealthProperty));
			target.GetComponent<HealthProperty>().Health = 50;
			target.transform.position = new Vector3(0f, 0f, 5f);
			RaycastProjectile prefab = Bullet(damage: 20, force: 4f);
			EffectOnImpact effect = prefab.gameObject.AddComponent<EffectOnImpact>();
			effect.CfgImpactEffect = (ReusablePrefab)Host.Placeholder(typeof(ReusablePrefab), "Sparks");

			// The bullet is taken from the prefab cache directly instead of being fired, and the
			// Impact handler records the object it reports.
			RaycastProjectile bullet = (RaycastProjectile)PrefabCache.PrefabCache.Instance.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			GameObject hitObject = null;
			bullet.Impact += (sender, args) => hitObject = args.ObjectHit;
			Host.Frame();
			RaycastHit hit = new RaycastHit { collider = target.collider, point = new Vector3(0f, 0f, 4.5f), normal = -Vector3.forward };
			bullet.InitializeProjectile(hit.point, hit);
			Host.Frames(2);
			// The hit point lies 4.5 units ahead, so after two frames the bullet has not reached
			// it and the health is still 50.
			Assert.Equal(50, target.GetComponent<HealthProperty>().Health);

			Host.Frames(10);
			Assert.Equal(30, target.GetComponent<HealthProperty>().Health);
			// Damage 20 takes 50 to 30, and the impact force of 4 along the flight direction gives
			// a velocity of (0, 0, 4).
			Assert.Equal(new Vector3(0f, 0f, 4f), target.rigidbody.velocity);
			Assert.Same(target, hitObject);
			Assert.Equal(new Vector3(0f, 0f, 4.5f), GameObject.Find("Sparks(Clone)").transform.position);
			// Once it has hit, the bullet is deactivated and the impact effect appears at the hit
			// point.
			Assert.False(bullet.gameObject.activeSelf);
		}

		[Fact]
		public void TheGrenadeLauncherLaunchesALitGrenadeThatGoesOutWithItsEffectAtTheEndOfItsLifetime()
		{
			GrenadeLauncher launcher = Weapon<GrenadeLauncher>("GrenadeLauncher", WeaponFireingMode.Single, 3);
			launcher.CfgRelativeProjectileSpawnPosition = new Vector3(0f, 1f, 0f);
			Grenade grenade = (Grenade)Host.Placeholder(typeof(Grenade), "Grenade");
			grenade.CfgInitialVelocity = new Vector3(0f, 0f, 10f);
			grenade.CfgLifetime = 0.5f;
			grenade.CfgLights = new[] { grenade.gameObject.AddComponent<Light>() };
			grenade.CfgParticleEffects = new ParticleSystem[0];
			grenade.gameObject.AddComponent<EffectOnDeath>().CfgDestructionEffect = (ReusablePrefab)Host.Placeholder(typeof(ReusablePrefab), "Blast");
			grenade.gameObject.AddComponent<ExplodeOnDeath>().CfgExplosionDamage = 100;
			launcher.CfgProjectilePrefab = grenade;
			Host.Frame();
			PickUp(launcher);
			level.SelectNextWeapon();
			// The player's velocity is set before firing so the launch can be checked for adding
			// it.
			level.PlayerCharacterInstance.rigidbody.velocity = new Vector3(1f, 0f, 0f);

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Grenade launched = Object.FindObjectOfType<Grenade>();
			Assert.Equal(new Vector3(5f, 1f, 0f), launched.transform.position);
			// The grenade starts with the player's (1, 0, 0) plus its own (0, 0, 10), giving (1,
			// 0, 10).
			Assert.Equal(new Vector3(1f, 0f, 10f), launched.rigidbody.velocity);
			Assert.Equal(2, launcher.Ammo);
			Assert.True(launched.light.enabled);

			Host.Frames(30);
			Assert.False(launched.gameObject.activeSelf);
			Assert.False(launched.light.enabled);
			// After the 0.5 s lifetime the grenade is deactivated with its light off, and the
			// blast effect is at (5, 1, 0).
			Assert.Equal(new Vector3(5f, 1f, 0f), GameObject.Find("Blast(Clone)").transform.position);
		}

		[Fact]
		public void AGrenadeThatHitsSomethingExplodesAtOnceDamagingWhatIsInItsRadiusByDistance()
		{
			Grenade prefab = (Grenade)Host.Placeholder(typeof(Grenade), "Grenade");
			prefab.CfgLifetime = 5f;
			prefab.CfgLights = new Light[0];
			prefab.CfgParticleEffects = new ParticleSystem[0];
			// ExplodeOnImpact is added by type name; affected layers 1 is the mask with only bit 0
			// set.
			ExplodeOnImpact explosion = (ExplodeOnImpact)prefab.gameObject.AddComponent("ExplodeOnImpact");
			explosion.CfgExplosionDamage = 100;
			explosion.CfgExplosionRadius = 3f;
			explosion.CfgAffectedLayers = 1;
			prefab.gameObject.AddComponent<EffectOnImpact>().CfgImpactEffect = (ReusablePrefab)Host.Placeholder(typeof(ReusablePrefab), "Sparks");
			Grenade grenade = (Grenade)PrefabCache.PrefabCache.Instance.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			HealthProperty near = new GameObject("Near", typeof(BoxCollider), typeof(HealthProperty)).GetComponent<HealthProperty>();
			near.transform.position = new Vector3(0f, 0f, 1f);
			HealthProperty far = new GameObject("Far", typeof(BoxCollider), typeof(HealthProperty)).GetComponent<HealthProperty>();
			far.transform.position = new Vector3(0f, 0f, 5f);
			near.Health = far.Health = 100;
			bool died = false;
			// The Death handler is checked right after the collision message, with no frame in
			// between.
			grenade.Death += (sender, args) => died = true;
			Host.Frame();

			Collider wall = new GameObject("Wall", typeof(BoxCollider)).collider;
			Collision collision = new Collision { collider = wall, contacts = new[] { new ContactPoint { point = new Vector3(0f, 0f, 1f), normal = -Vector3.forward } } };
			Host.Message(grenade.name, "OnCollisionEnter", collision);

			Assert.True(died);
			Assert.False(grenade.gameObject.activeSelf);
			Assert.Equal(new Vector3(0f, 0f, 1f), GameObject.Find("Sparks(Clone)").transform.position);
			Assert.Equal(50, near.Health);
			// The target 1 unit away loses half of its 100 health, while the one at z = 5 is
			// outside the radius of 3 and is untouched.
			Assert.Equal(100, far.Health);
		}

		[Fact]
		public void TheGrapplingHookHangsThePlayerOnARopeThatIsShortenedLengthenedAndDropped()
		{
			GrapplingHook hook = Hook();
			Rigidbody player = level.PlayerCharacterInstance.rigidbody;
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			HitCeiling();
			Rope rope = Object.FindObjectOfType<Rope>();
			Assert.Equal(new[] { 4f, 3f, 2f, 1f, 0f }, rope.Select(link => Mathf.Round(link.transform.position.y)));
			// The player's rigidbody hangs from the last link.
			Assert.True(Hangs(rope, player));

			Host.Hold("up");
			Host.Frame();
			Host.Release("up");
			Host.Frames(5);
			Assert.Equal(4, rope.Count());
			// One frame holding up takes one link off, 5 becoming 4, and lifts the player to y =
			// 1.
			Assert.Equal(1f, Mathf.Round(player.position.y));
			Assert.True(Hangs(rope, player));

			Host.Hold("down");
			Host.Frame();
			Host.Release("down");
			Host.Frames(5);
			// One frame holding down adds a link back, 4 becoming 5, and lowers the player to y =
			// 0.
			Assert.Equal(5, rope.Count());
			Assert.Equal(0f, Mathf.Round(player.position.y));

			// Jumping drops the rope, destroying the rope and every link.
			Host.Press("space");
			Host.Frame();
			Assert.Null(Object.FindObjectOfType<Rope>());
			Assert.Empty(Object.FindObjectsOfType<RopeLink>());
		}

		[Fact]
		public void PressingFireAgainBeingKilledOrTeleportingDropsTheRope()
		{
			GrapplingHook hook = Hook();
			Portal portal = new GameObject("Portal", typeof(BoxCollider)).AddComponent<Portal>();
			// The portal's mask has only bit 8 set, and the player's entering it is expected to
			// drop the rope.
			portal.CfgAffectedLayers = 1 << 8;
			portal.CfgCorrespondingPortal = new GameObject("Exit", typeof(BoxCollider)).AddComponent<Portal>();
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			HitCeiling();
			// A second BeginFire while hanging drops the rope and leaves no bullet in flight.
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			Assert.Null(Object.FindObjectOfType<Rope>());
			Assert.Empty(FlyingBullets());

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			HitCeiling();
			Assert.NotNull(Object.FindObjectOfType<Rope>());
			// Being killed removes every rope link.
			level.Kill();
			Host.Frame();
			Assert.Empty(Object.FindObjectsOfType<RopeLink>());

			// The player is respawned so the hook can fire again for the portal case.
			level.Respawn(Vector3.zero);
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			HitCeiling();
			Assert.NotNull(Object.FindObjectOfType<Rope>());
			Host.Message("Portal", "OnTriggerEnter", level.PlayerCharacterInstance.collider);
			Host.Frame();
			Assert.Empty(Object.FindObjectsOfType<RopeLink>());
		}

		// Lengthens the hook's rope for 0.2 s (the hook takes the stick every 0.1 s) and gives the links it gained.
		static int LengthenForAFifthOfASecond()
		{
			int links = Object.FindObjectOfType<Rope>().Count();
			Host.Hold("down");
			Host.Frames(10);
			Host.Release("down");
			Host.Frames(5);
			// The count is taken again after the extra frames, so it includes any links that were
			// still being added once down was released.
			return Object.FindObjectOfType<Rope>().Count() - links;
		}

		// A Jump made while holding down drops the rope and its length request with it.
		[Fact]
		public void ARopeShotAfterTheFirstWasDroppedKeepsItsLengthUntilAsked_AndChangesItAtTheSameRate()
		{
			Hook();
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			HitCeiling();
			int first = LengthenForAFifthOfASecond();
			Host.Hold("down");
			Host.Press("space");
			Host.Frame();
			// Down is held through the jump and released only afterwards; the next rope must not
			// keep lengthening from it.
			Host.Release("down");
			Host.Frame();

			Fire(WeaponUsageArgs.FireingState.BeginFire);
			Host.Frame();
			HitCeiling(3); // the new rope hangs before the hook's first tick, 0.1 s after the shot
			int links = Object.FindObjectOfType<Rope>().Count();
			Host.Frames(10);
			// Ten frames without input leave the new rope's link count unchanged.
			Assert.Equal(links, Object.FindObjectOfType<Rope>().Count());
			// The new rope gains as many links in 0.2 s as the first one did.
			Assert.Equal(first, LengthenForAFifthOfASecond());
		}

		[Fact]
		public void AHookThatMissesMakesNoRope()
		{
			Hook();
			Fire(WeaponUsageArgs.FireingState.BeginFire);
			// No hit is handed to the bullet, so it flies out and is gone after 15 frames without
			// making a rope.
			Host.Frames(15);
			Assert.Empty(FlyingBullets());
			Assert.Null(Object.FindObjectOfType<Rope>());
		}

		[Fact]
		public void ALevelRopeHangsItsBodyFromTheObjectDownToItsEndPoint()
		{
			Rope prefab = RopePrefab();
			// LevelGeometryRope is added to the prefab, so the rope is built from this setup when
			// the prefab is instantiated.
			LevelGeometryRope levelRope = prefab.gameObject.AddComponent<LevelGeometryRope>();
			// The end point is relative: from y = 5 down 3 units with links of length 1 gives four
			// links at y 5, 4, 3, 2.
			levelRope.CfgRopeEndPosition = new Vector3(0f, -3f, 0f);
			levelRope.CfgConnectedRigidbody = new GameObject("Lamp", typeof(SphereCollider), typeof(Rigidbody)).rigidbody;
			prefab.transform.position = new Vector3(2f, 5f, 0f);

			// The links are checked straight after Instantiate, with no frame in between.
			Rope rope = Object.Instantiate(prefab);
			Assert.Equal(new[] { 5f, 4f, 3f, 2f }, rope.Select(link => Mathf.Round(link.transform.position.y)));
			Assert.True(Hangs(rope, levelRope.CfgConnectedRigidbody));
		}
	}
}
