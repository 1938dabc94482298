/*
 * Builds the player level with Scene.PlayerLevel and a configured MechanoCoptor prefab, then
 * checks a coptor's whole life: being spawned by a nest, chasing the player, exploding on contact,
 * from damage or at the end of its lifetime, pausing while the player is dead, and being reused
 * from the pool. Spawn goes through PrefabCache, so coptors made by a test and coptors made by a
 * nest share one pool.
 */
using System.Linq;
using DamageSystem.Args;
using DamageSystem.Base;
using Level.AILogic;
using Level.Characters;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Job 6: the MechanoCoptor. The stand-in moves no bodies, so a coptor's flight shows in its velocity, and
	// reaching the player is staged by putting the coptor where its flight would have taken it.
	// Its explosion's OverlapSphere finds nothing here, so the damage it deals is not shown.
	public class EnemyTests
	{
		readonly Level.Level level;
		readonly MechanoCoptor prefab;

		public EnemyTests()
		{
			Host.Reset();
			level = Scene.PlayerLevel();

			// The prefab has 30 lifepoints, a 10 s lifetime, deals 40 explosion damage and has a
			// top speed of 4.
			prefab = (MechanoCoptor)Host.Placeholder(typeof(MechanoCoptor), "MechanoCoptor");
			prefab.CfgLifetime = 10f;
			prefab.CfgExplosionDamage = 40;
			prefab.GetComponent<HealthProperty>().CfgMaxLifepoints = 30;
			FlyingEnemyMovement movement = prefab.GetComponent<FlyingEnemyMovement>();
			movement.CfgMaxAvoidanceForce = 5f;
			movement.CfgMaxVelocity = 4f;
		}

		static MechanoCoptorSpawn Nest(int coptors, float chance)
		{
			MechanoCoptorSpawn nest = new GameObject("Nest").AddComponent<MechanoCoptorSpawn>();
			// The nest sits 10 units along +x, so the chase shows up as negative x velocity.
			nest.transform.position = new Vector3(10f, 0f, 0f);
			nest.CfgNumberOfConcurrentMechanoCoptors = coptors;
			nest.CfgMechanoCoptorSpawnChance = chance;
			return nest;
		}

		static MechanoCoptor[] Coptors()
		{
			return Object.FindObjectsOfType<MechanoCoptor>();
		}

		MechanoCoptor Spawn()
		{
			return (MechanoCoptor)PrefabCache.PrefabCache.Instance.Instantiate(prefab, new Vector3(10f, 0f, 0f));
		}

		[Fact]
		public void AMechanoCoptorSpawnsFliesAtThePlayerAndExplodesOnReachingIt()
		{
			Nest(1, 1f).CfgMechanoCoptorPrefab = prefab;
			Host.Frame();
			MechanoCoptor coptor = Assert.Single(Coptors());
			Assert.Equal(new Vector3(10f, 0f, 0f), coptor.transform.position);

			Host.Frames(10);
			// Velocity builds up: about -1 in x after 10 frames, and after 100 more it is at -4,
			// the CfgMaxVelocity, with no y component.
			Assert.Equal(-1f, coptor.rigidbody.velocity.x, 3);
			Assert.Equal(0f, coptor.rigidbody.velocity.y);
			Host.Frames(100);
			Assert.Equal(new Vector3(-4f, 0f, 0f), coptor.rigidbody.velocity);

			// The coptor is moved to 0.5 units from the origin and is expected to explode within
			// 10 frames.
			coptor.transform.position = new Vector3(0.5f, 0f, 0f);
			Host.Frames(10);
			Assert.Empty(Coptors());
		}

		[Fact]
		public void ACoptorExplodesWhenItsHealthRunsOutOrItsLifetimeEndsButNotBefore()
		{
			prefab.CfgLifetime = 1f;
			MechanoCoptor shot = Spawn();
			MechanoCoptor old = Spawn();
			Host.Frame();

			// 20 of the 30 lifepoints leaves the coptor active; the remaining 10 make it explode,
			// and its object is then inactive.
			shot.GetComponent<HealthProperty>().ApplyDamage(new ApplyDamageEventArgs(20));
			Host.Frames(10);
			Assert.True(shot.gameObject.activeSelf);
			shot.GetComponent<HealthProperty>().ApplyDamage(new ApplyDamageEventArgs(10));
			Host.Frames(10);
			Assert.False(shot.gameObject.activeSelf);

			// With a 1 s lifetime the untouched coptor is still active 31 frames after the first
			// frame and gone after 51.
			Host.Frames(20);
			Assert.True(old.gameObject.activeSelf);
			Host.Frames(20);
			Assert.False(old.gameObject.activeSelf);
		}

		[Fact]
		public void WhileThePlayerIsDeadCoptorsStopChasingAndResumeAfterTheRespawn()
		{
			MechanoCoptor coptor = Spawn();
			Host.Frames(10);
			level.Kill();
			Vector3 velocity = coptor.rigidbody.velocity;
			Host.Frames(10);
			// While the player is dead the velocity is left unchanged rather than steered.
			Assert.Equal(velocity, coptor.rigidbody.velocity);

			level.RespawnPlayerCharacter(Vector3.zero);
			Host.Frames(10);
			// After the respawn at the origin the chase resumes, and 10 frames later the x
			// velocity is about -2.
			Assert.Equal(-2f, coptor.rigidbody.velocity.x, 3);
		}

		[Fact]
		public void TheNestKeepsAtMostItsNumberOfCoptorsAndReplacesExplodedOnesWithPooledOnes()
		{
			Nest(2, 1f).CfgMechanoCoptorPrefab = prefab;
			// A spawn chance of 0 keeps this nest from adding coptors, so the two found come from
			// the first nest, which stops at its limit of 2.
			Nest(5, 0f).CfgMechanoCoptorPrefab = prefab;
			Host.Frames(125);
			MechanoCoptor[] coptors = Coptors();
			Assert.Equal(2, coptors.Length);

			coptors[0].GetComponent<HealthProperty>().ApplyDamage(new ApplyDamageEventArgs(30));
			Host.Frames(10);
			Assert.Single(Coptors());
			Host.Frames(30);
			// The exploded coptor is replaced by the same pooled instance, back at its full 30
			// lifepoints.
			Assert.Equal(coptors.OrderBy(c => c.GetInstanceID()), Coptors().OrderBy(c => c.GetInstanceID()));
			Assert.Equal(30, coptors[0].GetComponent<HealthProperty>().Health);
		}
	}
}
