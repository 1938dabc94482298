/*
 * Each test builds truck-world objects by hand, sends them collider messages through Host.Message
 * or SendMessage, and advances time with Host.Frame and Host.Frames. It then checks velocities,
 * counts of cloned assets, ProfilePrefs values and MTGlobals fields. The constructor resets the
 * scene and the shared static globals before every test. It also gives each test the same car body
 * collider to pass as the other party in trigger messages.
 */
using UnityEngine;
using Xunit;
using static Scene;

// Monster truck scenery: the boat on water, breakable objects and houses that pay coins, the iron-rod spawner.
public class TruckWorldTests
{
	Collider body;

	public TruckWorldTests()
	{
		// xUnit creates a new instance for each test method, so this reset and the globals below
		// run before every test.
		Scene.ResetTruck();
		// The chained assignment sets Lockkey to 1 and then copies that value into
		// uni_mastervolume.
		MTGlobals.uni_mastervolume = MTGlobals.Lockkey = 1;
		body = new GameObject("Body", typeof(BoxCollider), typeof(carbody)).collider;
	}

	[Fact]
	public void Boat_FloatsInTheWater_MovesOnEnterAfterTouchingDown_AndBreaksUpOnABridge()
	{
		// The trigger is 100 by 10 by 100 around the origin, so it spans y from -5 to 5 and the
		// hull at y = 3 starts inside it.
		GameObject water = new GameObject("Water", typeof(BoxCollider), typeof(FloatableWater));
		((BoxCollider)water.collider).size = new Vector3(100, 10, 100);
		water.collider.isTrigger = true;
		GameObject hull = new GameObject("Boat", typeof(BoxCollider));
		hull.transform.position = new Vector3(0, 3, 0);
		// The Boat component is added while the hull is inactive so its wreck and explosion fields
		// are set before activation runs its startup code.
		hull.SetActive(false);
		Boat boat = hull.AddComponent<Boat>();
		boat.objec1 = boat.objec2 = boat.objec3 = boat.objec4 = boat.objec5 = boat.objec6 = Asset("wreck");
		boat.explosion = Asset("explosion");
		hull.SetActive(true);
		Host.Frames(2);
		Assert.Equal(Vector3.zero, hull.rigidbody.velocity);
		// Return is held before any collision, so the first stay messages check that the boat
		// rises but does not move forward yet.
		Host.Hold("return");
		for (int i = 0; i < 5; i++) { Host.Message("Boat", "OnTriggerStay", water.collider); Host.Frame(); }
		Assert.True(hull.rigidbody.velocity.y > 0);
		Assert.True(hull.rigidbody.velocity.z <= 0);
		GameObject shore = new GameObject("Shore", typeof(BoxCollider));
		// A plain collider with no special component is enough to count as touching down.
		hull.SendMessage("OnCollisionEnter", new Collision { collider = shore.collider });
		for (int i = 0; i < 5; i++) { Host.Message("Boat", "OnTriggerStay", water.collider); Host.Frame(); }
		Assert.True(hull.rigidbody.velocity.z > 0);
		// The Brige_mov_x component marks this collider as a bridge, and hitting it is what breaks
		// the boat up.
		GameObject bridge = new GameObject("Bridge", typeof(BoxCollider), typeof(AudioSource), typeof(Brige_mov_x));
		hull.SendMessage("OnCollisionEnter", new Collision { collider = bridge.collider });
		Host.Frame();
		// A destroyed Unity object compares as false, so this checks that the hull was destroyed.
		Assert.False(hull);
		// All six wreck fields point to the same asset, so one clone per field gives six clones.
		Assert.Equal(6, Count("wreck(Clone)"));
	}

	/// <summary>
	/// Builds an inactive object with a BreakingObject and the given number of BreakingObject_Child
	/// planks, then activates it once the coin particle is assigned.
	/// </summary>
	GameObject Breakable(string name, int children)
	{
		GameObject thing = new GameObject(name, typeof(BoxCollider), typeof(AudioSource));
		thing.SetActive(false);
		BreakingObject breaking = thing.AddComponent<BreakingObject>();
		breaking.dollerparticel20 = Asset("money20");
		for (int i = 0; i < children; i++) new GameObject("Plank", typeof(BreakingObject_Child)).transform.parent = thing.transform;
		thing.SetActive(true);
		return thing;
	}

	[Fact]
	public void BreakingObject_PaysTheCarsCoinsAtSpeed_AndItsPartsFallAndGo()
	{
		// The DollerPower_BG object is created first; the payout is read back from ProfilePrefs
		// under "Doller_power".
		new GameObject("Money").AddComponent<DollerPower_BG>();
		GameObject fence = Breakable("Fence", 2);
		Host.Frame();
		MTGlobals.CarMotorspeed = 45;
		MTGlobals.doller1 = 20;
		// The second trigger enter is sent on purpose: the totals below show that one object pays
		// once, 20 coins and one particle.
		Host.Message("Fence", "OnTriggerEnter", body);
		Host.Message("Fence", "OnTriggerEnter", body);
		Host.Frame();
		Assert.Equal(20, ProfilePrefs.GetInt("Doller_power"));
		Assert.Equal(1, Count("money20(Clone)"));
		BreakingObject_Child plank = fence.GetComponentInChildren<BreakingObject_Child>();
		// A fast hit wakes the planks' rigidbodies so they can fall.
		Assert.False(plank.rigidbody.IsSleeping());
		Host.Frames(510);
		// After 510 frames the fence has lost both planks.
		Assert.Equal(0, fence.transform.childCount);
	}

	[Fact]
	public void BreakingObject_ASlowTouchOnlyLoosensIt()
	{
		new GameObject("Money").AddComponent<DollerPower_BG>();
		GameObject fence = Breakable("Fence", 1);
		Host.Frame();
		// At speed 10 nothing is paid, while speed 45 in the test above pays.
		MTGlobals.CarMotorspeed = 10;
		MTGlobals.doller1 = 20;
		Host.Message("Fence", "OnTriggerEnter", body);
		Host.Frames(2);
		Assert.Equal(0, ProfilePrefs.GetInt("Doller_power"));
		Assert.True(fence.GetComponentInChildren<BreakingObject_Child>().rigidbody.IsSleeping());
		Host.Frames(600);
		// Even after 600 frames the still-sleeping plank stays attached.
		Assert.Equal(1, fence.transform.childCount);
	}

	[Fact]
	public void BreakingHouse_PaysAtHighSpeed_AndAFastCarKnocksItsPartsOut()
	{
		GameObject house = new GameObject("House", typeof(BoxCollider), typeof(AudioSource));
		house.SetActive(false);
		// The coin particle is assigned while the house is inactive, for the same reason as in
		// Breakable.
		house.AddComponent<BreakingHouse>().dollerparticel100 = Asset("money100");
		BreakingHouse_parts wall = new GameObject("Wall", typeof(BoxCollider), typeof(BreakingHouse_parts)).GetComponent<BreakingHouse_parts>();
		wall.transform.parent = house.transform;
		// killme is set before activation; the wall then goes only when the car collides with it.
		wall.killme = true;
		house.SetActive(true);
		Host.Frame();
		MTGlobals.CarMotorspeed = 80;
		MTGlobals.doller2 = 100;
		Host.Message("House", "OnTriggerEnter", body);
		Host.Frame();
		// The house pays doller2 into MTGlobals.Dollerdisplay rather than into ProfilePrefs.
		Assert.Equal(100, MTGlobals.Dollerdisplay);
		Assert.Equal(1, Count("money100(Clone)"));
		// The house being hit does not wake the wall; only the wall's own collision with the body
		// removes it.
		Assert.True(wall.rigidbody.IsSleeping());
		Host.Message("Wall", "OnCollisionEnter", new Collision { collider = body });
		Host.Frame();
		Assert.False(wall);
	}

	[Fact]
	public void IronRods_AreMadeOnce_RemadeOnBackspace_AndWhenTheCarIsStuck()
	{
		GameObject spawner = new GameObject("RodSpawner");
		WaterSpumCreator rods = spawner.AddComponent<WaterSpumCreator>();
		rods.Rod = Asset("rod");
		// With create set, the spawner makes exactly one rod over the first frames.
		rods.create = true;
		Host.Frames(3);
		Assert.Equal(1, Count("rod(Clone)"));
		GameObject first = rods.@object;
		// Backspace destroys the current rod and makes a replacement parented to the spawner,
		// keeping the count at one.
		Host.Press("backspace");
		Host.Frames(2);
		Assert.False(first);
		Assert.Equal(1, Count("rod(Clone)"));
		Assert.Equal(spawner.transform, rods.@object.transform.parent);
		GameObject second = rods.@object;
		// Setting PlayerStuck has the same effect as backspace: the old rod goes and one rod
		// remains.
		MTGlobals.PlayerStuck = 1;
		Host.Frames(3);
		Assert.False(second);
		Assert.Equal(1, Count("rod(Clone)"));
	}

	[Fact]
	public void UnderWater_TheSnowStopsAndTheViewBlurs_UntilTheCarComesOut()
	{
		GameObject flakes = new GameObject("Snow", typeof(ParticleEmitter), typeof(snow));
		GameObject zone = new GameObject("UnderWater", typeof(BoxCollider), typeof(AudioSource));
		zone.SetActive(false);
		// The snow reference is assigned while the zone is inactive, and emission is on before the
		// car enters.
		zone.AddComponent<underwater_detection>().par = flakes.GetComponent<snow>();
		zone.SetActive(true);
		Host.Frame();
		Assert.True(flakes.particleEmitter.emit);
		// Staying in the zone with the car body turns off snow emission and sets the blur flag to
		// 1; leaving restores both.
		Host.Message("UnderWater", "OnTriggerStay", body);
		Host.Frame();
		Assert.False(flakes.particleEmitter.emit);
		Assert.Equal(1, MTGlobals.uni_camera_Blur);
		Host.Message("UnderWater", "OnTriggerExit", body);
		Host.Frame();
		Assert.True(flakes.particleEmitter.emit);
		Assert.Equal(0, MTGlobals.uni_camera_Blur);
	}
}
