/*
 * Exercises the health, inventory, pooled prefab cache and event bus classes directly, on
 * GameObjects built in code. CoreHealthTests.Crate and Effect are reused by the other two classes.
 * Crate builds a HealthProperty on an inactive object so CfgMaxLifepoints is in place before the
 * object is activated. Effect makes a one-shot particle prefab that finishes after 0.1 s.
 * CoreInventoryTests connects an Inventory and a Level through one Communication instance, so
 * pickups and removals travel as bus events. Each class starts every test from Host.Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DamageSystem.Args;
using DamageSystem.Base;
using Inventory.Args;
using Inventory.Exceptions;
using Level.Items.Base;
using Level.Items.Keys.Base;
using PrefabCache;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	// Health and damage (001_DamageSystem), with its effects spawned through the PrefabCache.
	public class CoreHealthTests
	{
		public CoreHealthTests() { Host.Reset(); }

		// A modifier as a shield or a potion would be: it works the same on damage and healing.
		class Mod : IDamageModifier, IRestoreHealthModifier
		{
			/// <summary>
			/// f gets the amount the previous modifier returned, so modifiers added one after
			/// another compose in the order they were added.
			/// </summary>
			readonly Func<int, int> f;
			public Mod(Func<int, int> f) { this.f = f; }
			public int CalculateDamage(int modifiedDamage, ApplyDamageEventArgs e) { return f(modifiedDamage); }
			public int CalculateRestoredLifepoints(int modifiedRestoredLifepoints, RestoreHealthEventArgs e) { return f(modifiedRestoredLifepoints); }
		}

		internal static HealthProperty Crate(int maxLifepoints)
		{
			GameObject crate = new GameObject("Crate");
			// The object is activated only after the maximum is set; the tests expect health to
			// start full, e.g. Crate(10) starts at 10.
			crate.SetActive(false);
			HealthProperty health = crate.AddComponent<HealthProperty>();
			health.CfgMaxLifepoints = maxLifepoints;
			crate.SetActive(true);
			return health;
		}

		// A fire-and-forget particle effect prefab, done after 0.1 s.
		internal static ReusableParticleSystem Effect(string name)
		{
			ReusableParticleSystem effect = (ReusableParticleSystem)Host.Placeholder(typeof(ReusableParticleSystem), name);
			ParticleSystem particles = effect.gameObject.AddComponent<ParticleSystem>();
			particles.loop = false;
			// A non-looping 0.1 s effect has ended by the time the pool test has waited its 10
			// frames.
			particles.duration = 0.1f;
			return effect;
		}

		[Fact]
		public void DamageAndHealingGoThroughModifiersRaiseEventsAndSpawnEffects()
		{
			HealthProperty health = Crate(10);
			health.transform.position = new Vector3(3f, 0f, 0f);
			health.CfgOnDamagedEffect = Effect("Hit");
			health.CfgOnHealedEffect = Effect("Glow");
			health.CfgOnLifepointsDepletedEffect = Effect("Boom");
			List<string> events = new List<string>();
			health.Damaged += e => events.Add("damaged " + e.NetDamageAmount);
			health.Healed += e => events.Add("healed " + e.NetLifepointsRestoredAmount);
			health.LifepointsDepleted += (s, e) => events.Add("depleted");
			health.AddDamageModifier(new Mod(d => d / 2));
			health.AddHealingModifier(new Mod(h => h * 2));

			// Tracing the numbers: 6 halved is 3, leaving 7; a heal of 1 doubled is 2, giving 9;
			// 40 halved is 20, which is more than 9, so health stops at 0 and depletion fires. The
			// Damaged event reports the modified 20, not the 9 actually lost.
			health.ApplyDamage(new ApplyDamageEventArgs(6));
			health.Heal(new RestoreHealthEventArgs(1));
			Assert.Equal(9, health.Health);
			health.ApplyDamage(new ApplyDamageEventArgs(40));

			Assert.Equal(new[] { "damaged 3", "healed 2", "damaged 20", "depleted" }, events);
			Assert.Equal(0, health.Health);
			// The damage effect is spawned where the crate stands.
			Assert.Equal(new Vector3(3f, 0f, 0f), GameObject.Find("Hit(Clone)").transform.position);
			Assert.True(GameObject.Find("Glow(Clone)"));
			Assert.True(GameObject.Find("Boom(Clone)"));
		}

		[Fact]
		public void DepletionIsReportedOnceUntilHealthGoesAboveZeroAgain()
		{
			HealthProperty health = Crate(2);
			int depleted = 0;
			health.LifepointsDepleted += (s, e) => depleted++;

			// 5 damage on 2 lifepoints depletes the crate once. The next hit at 0 raises no second
			// depletion. After a heal of 1 above zero, a hit of 1 reports depletion again.
			health.ApplyDamage(new ApplyDamageEventArgs(5));
			health.ApplyDamage(new ApplyDamageEventArgs(1));
			Assert.Equal(1, depleted);
			Assert.Equal(0, health.Health);

			health.Heal(new RestoreHealthEventArgs(1));
			health.ApplyDamage(new ApplyDamageEventArgs(1));
			Assert.Equal(2, depleted);
		}

		[Fact]
		public void ModifiersRunInOrderAndNoNetDamageRaisesNothing()
		{
			HealthProperty health = Crate(10);
			health.CfgOnDamagedEffect = Effect("Hit");
			List<int> damaged = new List<int>();
			health.Damaged += e => damaged.Add(e.NetDamageAmount);
			// Modifiers run in the order they were added: 6 - 4 = 2, then 2 / 2 = 1, leaving 9.
			// The reverse order would give 6 / 2 - 4 = -1.
			health.AddDamageModifier(new Mod(d => d - 4));
			health.AddDamageModifier(new Mod(d => d / 2));

			health.ApplyDamage(new ApplyDamageEventArgs(6));
			Assert.Equal(9, health.Health);

			health.ClearDamageModifiers();
			// A modifier that returns 0 leaves no net damage: no Damaged event, no effect and no
			// change to health, so only the first hit's effect exists.
			health.AddDamageModifier(new Mod(d => 0));
			health.ApplyDamage(new ApplyDamageEventArgs(6));

			Assert.Equal(new[] { 1 }, damaged);
			Assert.Equal(9, health.Health);
			Assert.Single(Object.FindObjectsOfType<ReusableParticleSystem>());
		}
	}

	// Inventory (007_Inventory) with the level's items, events through Communication.
	public class CoreInventoryTests
	{
		readonly Communication.Communication communication = new Communication.Communication();
		readonly Inventory.Inventory inventory;

		public CoreInventoryTests()
		{
			Host.Reset();
			// The player tag set here is the tag a touching collider must carry to pick items up.
			// The Level is built only for its hookup to communication and is not kept.
			ApplicationCoreConfig config = new GameObject("Core").AddComponent<ApplicationCoreConfig>();
			config.CfgPlayerTag = "Player";
			inventory = new Inventory.Inventory(communication, config);
			new Level.Level(communication, inventory, config);
		}

		// An eatable item, as a level would add one: usable, and by default used up.
		class Snack : Item
		{
			public int Eaten;
			public override void UseItem(IItemUsageArgs args) { Eaten++; }
		}

		static T Item<T>(string name, bool stackable = false) where T : Item
		{
			GameObject thing = new GameObject(name, typeof(BoxCollider));
			T item = thing.AddComponent<T>();
			item.CfgItemName = name;
			item.CfgStackAble = stackable;
			// By default only Snacks are usable and consumable; a Key is neither.
			item.CfgUseAble = item is Snack;
			item.CfgConsumable = item is Snack;
			return item;
		}

		[Fact]
		public void ThePlayerTouchingAnItemPutsItIntoTheInventory()
		{
			Key key = Item<Key>("red key");
			key.CfgAddedToInventoryEffect = CoreHealthTests.Effect("Sparkle");
			bool handlerCalled = false;
			key.ItemAddedToInventory += (s, e) => handlerCalled = true;
			GameObject enemy = new GameObject("Enemy", typeof(CapsuleCollider));
			GameObject hero = new GameObject("Hero", typeof(CapsuleCollider)) { tag = "Player" };

			// An untagged collider touching the key leaves it out of the inventory.
			Host.Message("red key", "OnTriggerEnter", enemy.collider);
			Assert.Null(inventory.GetItem("red key"));

			Host.Message("red key", "OnTriggerEnter", hero.collider);

			Assert.Same(key, inventory.GetItem("red key"));
			Assert.Equal(1, inventory.ItemTypeCounts["red key"]);
			// A picked-up item's object is deactivated, its own handler is called and its pickup
			// effect is spawned.
			Assert.False(key.gameObject.activeSelf);
			Assert.True(handlerCalled);
			Assert.True(GameObject.Find("Sparkle(Clone)"));
		}

		[Fact]
		public void ItemsStackByNameAndAreCountedAndFoundByNameAndType()
		{
			Key key = Item<Key>("key"), secondKey = Item<Key>("key");
			Key coin = Item<Key>("coin", true), secondCoin = Item<Key>("coin", true);
			Snack apple = Item<Snack>("apple");
			foreach (Item item in new Item[] { key, secondKey, coin, secondCoin, apple })
				inventory.AddItem(item);

			// Two stackable coins with the same name count 2. The second non-stackable key of the
			// same name is not counted, so key stays at 1.
			Assert.Equal(new Dictionary<string, int> { { "key", 1 }, { "coin", 2 }, { "apple", 1 } }, inventory.ItemTypeCounts);
			// Items come back sorted by name, not in the order they were added.
			Assert.Equal(new[] { "apple", "coin", "coin", "key" }, inventory.Items.Select(i => i.ItemName));
			// GetItem returns the first coin added. GetItemsOfType<Key> finds 3: the key and both
			// coins.
			Assert.Same(coin, inventory.GetItem("coin"));
			Assert.Null(inventory.GetItem("pear"));
			Assert.Equal(new[] { apple }, inventory.GetItemsOfType<Snack>());
			Assert.Equal(3, inventory.GetItemsOfType<Key>().Count);
		}

		[Fact]
		public void UsingAnItemUsesItAndRemovesItIfConsumable()
		{
			Snack apple = Item<Snack>("apple"), bread = Item<Snack>("bread");
			bread.CfgConsumable = false;
			Key key = Item<Key>("key");
			bool appleRemoved = false;
			apple.ItemRemovedFromInventory += (s, e) => appleRemoved = true;
			inventory.AddItem(apple);
			inventory.AddItem(bread);
			inventory.AddItem(key);

			// Items can be used by name or by reference. The consumed apple is removed and its
			// removal handler fires; the non-consumable bread is used and stays.
			inventory.UseItem("apple", null);
			inventory.UseItem(bread, null);

			Assert.Equal(1, apple.Eaten);
			Assert.True(appleRemoved);
			Assert.Null(inventory.GetItem("apple"));
			Assert.Equal(1, bread.Eaten);
			Assert.Same(bread, inventory.GetItem("bread"));
			Assert.Throws<ItemNotContainedInInventoryException>(() => inventory.UseItem("apple", null));
			// A different bread object with the same name counts as not contained, so this lookup
			// is by reference.
			Assert.Throws<ItemNotContainedInInventoryException>(() => inventory.UseItem(Item<Snack>("bread"), null));
			// Using a non-usable item throws with that item attached and leaves it in the
			// inventory.
			ItemIsNotUsableException notUsable = Assert.Throws<ItemIsNotUsableException>(() => inventory.UseItem("key", null));
			Assert.Same(key, notUsable.Item);
			Assert.Same(key, inventory.GetItem("key"));
		}

		[Fact]
		public void RemovingTakesOneOrAllItemsCallsTheirHandlersAndAnnouncesTheChange()
		{
			Key coin = Item<Key>("coin", true), secondCoin = Item<Key>("coin", true), key = Item<Key>("key");
			List<Key> removed = new List<Key>();
			foreach (Key item in new[] { coin, secondCoin, key })
			{
				inventory.AddItem(item);
				item.ItemRemovedFromInventory += (s, e) => removed.Add((Key)s);
			}
			int changes = 0;
			// The subscription is made after the adds, so only the removals below are counted.
			communication.SubscribeToEvent<InventoryContentChangedEventArgs>("InventoryContentChanged", e => changes++);

			Assert.Same(coin, inventory.RemoveItem("coin"));
			// With false, secondCoin is removed without its removal handler, so removed still
			// holds only the first coin. After that no coin is left and its count entry is
			// dropped.
			Assert.Same(secondCoin, inventory.RemoveItem(secondCoin, false));
			Assert.Null(inventory.RemoveItem("coin"));
			Assert.Equal(new[] { coin }, removed);
			Assert.False(inventory.ItemTypeCounts.ContainsKey("coin"));

			// Removing everything calls the key's handler too, and four content-changed broadcasts
			// are expected over all the removals.
			inventory.RemoveAllItemsFromInventory();

			Assert.Equal(new[] { coin, key }, removed);
			Assert.Empty(inventory.Items);
			Assert.Equal(4, changes);
		}
	}

	// The pooled prefab cache and the event bus, as health and inventory use them.
	public class CorePrefabCacheTests
	{
		public CorePrefabCacheTests() { Host.Reset(); }

		[Fact]
		public void AFinishedEffectGoesBackToThePoolAndIsReusedAtTheNewPlace()
		{
			HealthProperty health = CoreHealthTests.Crate(10);
			health.CfgOnDamagedEffect = CoreHealthTests.Effect("Hit");
			health.ApplyDamage(new ApplyDamageEventArgs(1));
			health.ApplyDamage(new ApplyDamageEventArgs(1));
			// The second hit comes while the first effect is still playing, so the pool has to
			// hand out a second instance.
			ReusableParticleSystem[] effects = Object.FindObjectsOfType<ReusableParticleSystem>();
			Assert.Equal(2, effects.Length);
			bool activeWhenRaised = false;
			effects[0].PrefabDeactivated += p => activeWhenRaised = p.gameObject.activeSelf;

			// After 10 frames both effects are finished and inactive, and FindObjectsOfType skips
			// inactive objects. The PrefabDeactivated handler still saw its object active when it
			// was raised.
			Host.Frames(10);
			Assert.Empty(Object.FindObjectsOfType<ReusableParticleSystem>());
			Assert.True(activeWhenRaised);

			health.transform.position = new Vector3(0f, 4f, 0f);
			// The next hit gets one of the two pooled instances back, moved to the crate's new
			// position.
			health.ApplyDamage(new ApplyDamageEventArgs(1));
			Host.Frame();

			ReusableParticleSystem reused = Assert.Single(Object.FindObjectsOfType<ReusableParticleSystem>());
			Assert.Contains(reused, effects);
			Assert.Equal(new Vector3(0f, 4f, 0f), reused.transform.position);
		}

		[Fact]
		public void PooledInstancesDestroyedByALevelLoadAreNotHandedOutAgain()
		{
			ReusableParticleSystem prefab = CoreHealthTests.Effect("Hit");
			ReusablePrefab first = PrefabCache.PrefabCache.Instance.Instantiate(prefab, Vector3.zero);
			Host.Frames(10);
			// Loading a level destroys the pooled instance. The cache then makes a fresh one
			// instead of returning the destroyed one, and for a null prefab it returns null.
			Application.LoadLevel("Next");
			Host.Frame();

			ReusablePrefab next = PrefabCache.PrefabCache.Instance.Instantiate(prefab, Vector3.one);

			Assert.False(first);
			Assert.True(next);
			Assert.IsType<ReusableParticleSystem>(next);
			Assert.Null(PrefabCache.PrefabCache.Instance.Instantiate(null, Vector3.zero));
		}

		[Fact]
		public void TheEventBusToleratesNoListenersAndSubscriptionsDuringABroadcast()
		{
			Communication.Communication bus = new Communication.Communication();
			List<string> heard = new List<string>();
			Communication.Communication.EventListener<AddItemEventArgs> late = e => heard.Add("late");
			bus.SubscribeToEvent<AddItemEventArgs>("AddItem", e =>
			{
				heard.Add("first");
				if (heard.Count == 1) bus.SubscribeToEvent("AddItem", late);
			});

			// Broadcasting an event nobody subscribed to does nothing and does not throw.
			bus.BroadcastEvent("InventoryContentChanged", new InventoryContentChangedEventArgs());
			bus.BroadcastEvent("AddItem", new AddItemEventArgs(null));
			bus.BroadcastEvent("AddItem", new AddItemEventArgs(null));
			bus.UnSubscribeFromEvent("AddItem", late);
			bus.BroadcastEvent("AddItem", new AddItemEventArgs(null));

			// late is subscribed during the first AddItem broadcast but runs only from the second;
			// after it is unsubscribed the third broadcast reaches only the first listener.
			Assert.Equal(new[] { "first", "first", "late", "first" }, heard);
		}
	}
}
