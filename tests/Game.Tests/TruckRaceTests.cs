/*
 * Plays the monster truck level through the test host. The fixture resets the game's statics and
 * profile prefs and sets up player Sam with 1000 dollars and car choice 2. Level builds the
 * objects Level1 uses, including four car prefabs, of which the generator spawns only the chosen
 * one. Go runs the frames the countdown needs. Each test then drives the spawned car by held keys,
 * touches, or trigger messages sent with the car's body collider, and checks the globals, prefs
 * and drawn controls that the scripts update.
 */
using UnityEngine;
using Xunit;

// Monster truck in a level: the chosen car, the countdown, driving, pickups, the finish, resets, the HUD.
public class TruckRaceTests
{
	Car car;
	Collider body;
	EndofControl finish;

	public TruckRaceTests()
	{
		Scene.ResetTruck();
		MTGlobals.profilenumber = MTGlobals.Lockkey = MTGlobals.Terrain = 1;
		MTGlobals.uni_mastervolume = 1;
		CurrentMiniGame.ScoreFactor = 1; CurrentMiniGame.Score = 0; CurrentMiniGame.Won = false; CurrentMiniGame.Finished = false;
		ProfilePrefs.SetString("CurrentPlayerName", "Sam");
		ProfilePrefs.SetInt("Sam1Dollar", 1000);
		ProfilePrefs.SetInt("Sam1car", 2);
	}

	// A car prefab: the body with its joint and script, four hinged wheels, the body collider and the trail.
	static GameObject CarPrefab(string name)
	{
		// The root is a placeholder asset, not a scene object, so the tests drive the generator's
		// clone and not this prefab.
		GameObject root = ((Component)Host.Placeholder(typeof(Rigidbody), name)).gameObject;
		root.AddComponent<ConfigurableJoint>();
		root.AddComponent<BoxCollider>();
		Car c = root.AddComponent<Car>();
		c.rearWheelDrive = true;
		c.maxAcceleration = 100; c.maxMotorSpeed = 200; c.minTorque = 10; c.maxTorque = 100; c.motorDrag = 1;
		foreach (string axle in new[] { "FrontWheel/wheelFL", "FrontWheel/wheelFR", "Backwheel/wheelBL", "Backwheel/wheelBR" })
		{
			string[] path = axle.Split('/');
			// The first wheel of each axle creates the axle's group and the second wheel reuses
			// it, giving two wheels per group.
			Transform parent = root.transform.Find(path[0]) ?? Child(root, path[0]);
			Child(parent.gameObject, path[1]).gameObject.AddComponent<Wheel>().gameObject.AddComponent<HingeJoint>();
		}
		// This Body collider is what the tests send as the car in trigger messages.
		Child(root, "Body").gameObject.AddComponent<carbody>().gameObject.AddComponent<BoxCollider>();
		c.follow = Child(root, "Trail").gameObject.AddComponent<TrailRenderer>();
		return root;
	}

	static Transform Child(GameObject parent, string name)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent.transform;
		return t;
	}

	// Level 1: the car generator, the countdown sign, the following camera, the finish line and the money display.
	void Level()
	{
		Application.LoadLevel("Level1");
		Host.Frame();
		GameObject generator = new GameObject("CarGenerator");
		generator.transform.position = new Vector3(0, 1, 200);
		// The generator stays inactive while the prefabs are linked, so it wakes with them set.
		// Its position (0, 1, 200) is where the car spawns and where a reset puts it back.
		generator.SetActive(false);
		CarGenerator cars = generator.AddComponent<CarGenerator>();
		cars.car1 = CarPrefab("main_car_1"); cars.car2 = CarPrefab("main_car_2"); cars.car3 = CarPrefab("main_car_3"); cars.car4 = CarPrefab("main_car_4");
		generator.SetActive(true);
		GameObject sign = new GameObject("Countdown", typeof(MeshRenderer));
		Countdown countdown = sign.AddComponent<Countdown>();
		countdown.countdown = new Texture2D[5];
		GameObject camera = new GameObject("Camera", typeof(Camera), typeof(Animation), typeof(GlowEffect));
		CameraFollowing follow = camera.AddComponent<CameraFollowing>();
		follow.countdown = countdown;
		follow.target = new GameObject("CameraTarget").transform;
		GameObject line = new GameObject("Finish", typeof(BoxCollider), typeof(AudioSource));
		finish = line.AddComponent<EndofControl>();
		finish.nextlevelname = "Level2";
		finish.nex_time1 = 100; finish.nex_time2 = 200; finish.nex_time3 = 300;
		finish.Screencamera = camera.camera; finish.Screencamera1 = follow;
		finish.mousecursor = (Texture2D)Host.Placeholder(typeof(Texture2D), "cursor");
		new GameObject("Money").AddComponent<DollerPower_BG>();
		// Car choice 2 means only main_car_2 is cloned.
		car = GameObject.Find("main_car_2(Clone)").GetComponent<Car>();
		body = car.transform.Find("Body").collider;
		Host.Frame();
	}

	// The intro (of no length here) ends, then the countdown counts 3, 2, 1, go, one second each.
	static void Go()
	{
		// 208 frames: the tests below show the car still without control after 150 frames but with
		// control by 210.
		Host.Frames(4 * 52);
	}

	GameObject Pickup<T>(string name) where T : MonoBehaviour
	{
		GameObject g = new GameObject(name, typeof(BoxCollider), typeof(AudioSource));
		// The object stays inactive while each of the named GameObject fields that the pickup type
		// declares gets a placeholder, so the pickup wakes with them set. Fields the type lacks
		// are skipped.
		g.SetActive(false);
		T pickup = g.AddComponent<T>();
		foreach (string f in new[] { "Power", "explosion", "explosion1", "ring" })
			if (typeof(T).GetField(f) != null) typeof(T).GetField(f).SetValue(pickup, Host.Placeholder(typeof(GameObject), f));
		g.SetActive(true);
		Host.Frame();
		return g;
	}

	[Fact]
	public void TheChosenCarIsSpawned_AndDrivesOnlyAfterTheCountdown()
	{
		Level();
		Assert.Null(GameObject.Find("main_car_1(Clone)"));
		Assert.Equal(200, MTGlobals.uni_check_z);
		// Up is held from the start, yet the motor stays at 0 until the countdown hands over
		// control.
		Host.Hold("up");
		Host.Frames(150);
		Assert.Equal(0, car.motorSpeed);
		Assert.Equal(0, MTGlobals.startcarcontrol);
		Host.Frames(60);
		Assert.Equal(1, MTGlobals.startcarcontrol);
		Assert.True(car.motorSpeed > 0);
		Host.Frames(50);
		Assert.Null(GameObject.Find("Countdown"));
		// The car is rear-wheel drive: a rear hinge motor runs at the wheel's speed with the car's
		// torque, while the front hinges have no motor.
		Wheel rear = car.transform.Find("Backwheel/wheelBL").GetComponent<Wheel>();
		Assert.True(rear.driven);
		Assert.Equal(rear.speed, rear.hingeJoint.motor.targetVelocity);
		Assert.Equal(car.motorTorque, rear.hingeJoint.motor.force);
		Assert.True(rear.hingeJoint.useMotor);
		Assert.False(car.transform.Find("FrontWheel/wheelFL").hingeJoint.useMotor);
	}

	[Fact]
	public void TheEngineSoundsAtMasterVolumeWhileDriving_AndQuietensWhenTheMotorStops()
	{
		Level();
		// Make links the car before the sound wakes. The volume is full while driving, then falls
		// to about 0.6–0.7 within 20 frames of letting go.
		EngineSound engine = Scene.Make<EngineSound>("Engine", e => { e.gameObject.AddComponent<AudioSource>(); e.car = car; });
		Go();
		Host.Hold("up");
		Host.Frames(5);
		Assert.Equal(1f, engine.audio.volume);
		Host.Release("up");
		Host.Frames(20);
		Assert.InRange(engine.audio.volume, 0.59f, 0.7f);
	}

	[Fact]
	public void AFastFinishUnlocksTheNextLevel_AndPaysTheMedalAndThePickedCoins()
	{
		Level();
		Go();
		Host.Hold("up");
		Host.Frames(50);
		Pickup<PickupObject>("Coin");
		Host.Message("Coin", "OnTriggerEnter", body);
		Host.Frames(2);
		Assert.Null(GameObject.Find("Coin"));
		Assert.Equal(100, ProfilePrefs.GetInt("Doller_power"));
		// With the thresholds 100, 200 and 300 set in Level, the time so far still earns medal 1.
		Assert.Equal(1, finish.medal);
		Host.Message("Finish", "OnTriggerEnter", body);
		Assert.Equal(1, ProfilePrefs.GetInt("Sam_Level21"));
		// Sam's dollars go from 1000 to 1400, and the score matches. Five frames later the score
		// is still 1400, so the payout is not added a second time.
		Assert.Equal(1400, ProfilePrefs.GetInt("Sam1Dollar"));
		Assert.True(CurrentMiniGame.Won);
		Assert.True(CurrentMiniGame.Finished);
		Assert.Equal(1400, CurrentMiniGame.Score);
		Host.Frames(5);
		Assert.Equal(1400, CurrentMiniGame.Score);
		Assert.Equal(1, MTGlobals.gameover);
		Assert.Equal(0, car.motorInput);
	}

	// The level's TopFive keeps the best times first: the race's slot gets its time, name and medal, a slower entry moves
	// down with its own, and the main menu's table shows them.
	[Fact]
	public void AWonRaceEntersTheLevelsTopFive_BelowAFasterTime_AndTheMenusTableShowsIt()
	{
		// These are two earlier Level1 entries: Ann with 00:01 and rank 2, and Bob with 05:00 and
		// rank 3.
		ProfilePrefs.SetInt("Level1_Player1", 1);
		ProfilePrefs.SetInt("Level1_Player1rank", 2);
		ProfilePrefs.SetString("Level1_Player1score", "00:01");
		ProfilePrefs.SetString("Level1_Player1name", "Ann");
		ProfilePrefs.SetInt("Level1_Player2", 500);
		ProfilePrefs.SetInt("Level1_Player2rank", 3);
		ProfilePrefs.SetString("Level1_Player2score", "05:00");
		ProfilePrefs.SetString("Level1_Player2name", "Bob");
		Level();
		Go();
		Host.Frames(50);
		Host.Message("Finish", "OnTriggerEnter", body);

		Application.LoadLevel("GameMainMenu");
		Host.Frame();
		TruckMenuTests.Menu();
		TruckMenuTests.Key("return");
		Host.ClickAt(new Vector2(300, 210));
		Host.Frames(2);
		// Twenty controls, starting at the one showing "1.", make five rows of place, a medal
		// image named coins plus the rank, time and name. Sam's 00:02 with medal 1 lands between
		// Ann and Bob, and unused rows show coins0 and blanks.
		string[] table = Host.Controls.GetRange(Host.Controls.FindIndex(c => c.text == "1."), 20).ConvertAll(c => c.text).ToArray();
		Assert.Equal(new[] { "1.", "coins2", "00:01", "Ann", "2.", "coins1", "00:02", "Sam", "3.", "coins3", "05:00", "Bob",
			"4.", "coins0", "", "", "5.", "coins0", "", "" }, table);
	}

	[Fact]
	public void ASlowerFinishPaysLess_AndTooSlowALoss()
	{
		Level();
		// With the first threshold at 1, this race only makes medal 2, which pays 200.
		finish.nex_time1 = 1;
		Go();
		Host.Frames(100);
		Assert.Equal(2, finish.medal);
		Host.Message("Finish", "OnTriggerEnter", body);
		Assert.Equal(1200, ProfilePrefs.GetInt("Sam1Dollar"));

		// Host.Reset clears the scene, but the prefs and flags changed by the first run are put
		// back by hand.
		Host.Reset();
		CurrentMiniGame.Finished = false;
		ProfilePrefs.SetInt("Sam_Level21", 0);
		ProfilePrefs.SetInt("Sam1Dollar", 1000);
		Level();
		// All thresholds at 1 give medal 4: the level stays locked, nothing is paid, and the race
		// counts as finished but not won.
		finish.nex_time1 = finish.nex_time2 = finish.nex_time3 = 1;
		Go();
		Host.Frames(100);
		Assert.Equal(4, finish.medal);
		Host.Message("Finish", "OnTriggerEnter", body);
		Assert.Equal(0, ProfilePrefs.GetInt("Sam_Level21"));
		Assert.Equal(1000, ProfilePrefs.GetInt("Sam1Dollar"));
		Assert.False(CurrentMiniGame.Won);
		Assert.True(CurrentMiniGame.Finished);
	}

	[Fact]
	public void Nitro_FillsTheGauge_AndSpeedsTheCarWhileItLasts()
	{
		Level();
		GameObject gauge = new GameObject("NitroNeedle");
		SpeedoMeter_Nitro_Indicator needle = gauge.AddComponent<SpeedoMeter_Nitro_Indicator>();
		needle.indicator = (Texture2D)Host.Placeholder(typeof(Texture2D), "needle");
		Go();
		Pickup<Pickup_Booster>("Nitro");
		Host.Message("Nitro", "OnTriggerEnter", body);
		Assert.Equal(40, MTGlobals.uni_PowerBoosters);
		Host.Frame();
		Assert.True(Host.Controls.Exists(c => c.text == "needle"));
		Host.Hold("up");
		Host.Frames(10);
		float before = car.motorSpeed;
		Host.Frames(10);
		// Ten frames on throttle alone set the baseline gain. With space held, the same span must
		// gain more while the boosters drain below 1 within 150 more frames.
		float plainGain = car.motorSpeed - before;
		Host.Hold("space");
		before = car.motorSpeed;
		Host.Frames(10);
		Assert.True(MTGlobals.uni_PowerBoosters < 40);
		Assert.True(car.motorSpeed - before > plainGain);
		Host.Frames(150);
		Assert.True(MTGlobals.uni_PowerBoosters < 1);
	}

	[Fact]
	public void Rocket_PushesTheCarAndFades_AndTheClockPickupTakesAMinuteOffOnce()
	{
		Level();
		Go();
		GameObject rocket = Pickup<PickupRocket>("Rocket");
		rocket.GetComponent<PickupRocket>().power = 10;
		Host.Message("Rocket", "OnTriggerEnter", body);
		// The rocket's power of 10 is copied into uni_Powerexposion on pickup, then decays within
		// five frames while the car is pushed.
		Assert.Equal(10, MTGlobals.uni_Powerexposion);
		Host.Frames(5);
		Assert.True(MTGlobals.uni_Powerexposion < 10);
		Assert.NotEqual(Vector3.zero, car.rigidbody.velocity);

		Pickup<Tim>("Clock").GetComponent<Tim>().car = finish;
		finish.gametimemintes = 2;
		Host.Message("Clock", "OnTriggerEnter", body);
		Host.Message("Clock", "OnTriggerEnter", body);
		// The clock is triggered twice but takes only one minute off, from 2 to 1.
		Assert.Equal(1, finish.gametimemintes);
		Assert.Equal(1, MTGlobals._1minbones);
	}

	[Fact]
	public void Backspace_PutsTheCarBackAtTheStart_AndReloadsTheLevel()
	{
		Level();
		Go();
		car.transform.position = new Vector3(5, 3, 900);
		// Earlier loads are cleared so the list holds only the reload caused by backspace.
		Host.Loads.Clear();
		Host.Press("backspace");
		Host.Frame();
		Assert.Equal(new Vector3(0, 1, 200), car.transform.position);
		Assert.Equal(new[] { "Level1" }, Host.Loads);
	}

	[Fact]
	public void FallingIntoAStuckZoneReloadsTheLevelAfterThreeSeconds()
	{
		Level();
		Go();
		new GameObject("Pit", typeof(BoxCollider), typeof(bn));
		Host.Loads.Clear();
		Host.Message("Pit", "OnTriggerEnter", body);
		Assert.Equal(1, MTGlobals.reset);
		// The reload comes between 140 and 160 frames after the fall, while MTGlobals.reset is set
		// at once.
		Host.Frames(140);
		Assert.Empty(Host.Loads);
		Host.Frames(20);
		Assert.Equal(new[] { "Level1" }, Host.Loads);
	}

	[Fact]
	public void Hud_TheChosenDialShows_ATouchOnItDrives_AndTheNeedleFollowsTheSpeed()
	{
		Level();
		MTGlobals.uni_customspeedometer = 2;
		GameObject dial = new GameObject("Speedometer", typeof(GUITexture));
		SpeedoMeter_Main meter = dial.AddComponent<SpeedoMeter_Main>();
		meter.speedometertexture = new Texture2D[5];
		for (int i = 0; i < 5; i++) meter.speedometertexture[i] = (Texture2D)Host.Placeholder(typeof(Texture2D), "dial" + i);
		meter.speedometertexture1 = (Texture2D)Host.Placeholder(typeof(Texture2D), "off");
		meter.temp1 = 200;
		SpeedoMeter_Main_Indicator needle = new GameObject("Needle").AddComponent<SpeedoMeter_Main_Indicator>();
		needle.indicator = (Texture2D)Host.Placeholder(typeof(Texture2D), "needle");
		Go();
		// A touch and the mouse held near the screen's top-right corner for 20 frames press the
		// dial, which drives the car.
		Vector2 onDial = new Vector2(Screen.width - 100, 100);
		for (int i = 0; i < 20; i++)
		{
			Host.Touches(new Touch { position = onDial });
			Host.Mouse(onDial);
			Host.Frame();
		}
		Assert.Equal("dial2", dial.guiTexture.texture.name);
		Assert.True(MTGlobals.speedometer_pushed);
		Assert.True(car.motorSpeed > 0);
		// The needle value is the speed scaled by 1.5 and truncated: a motorSpeed of 40.9 gives
		// 61.
		Assert.Equal((int)(car.motorSpeed * 1.5f), needle.spee);
		Assert.True(Host.Controls.Exists(c => c.text == "needle"));
		// Without a new touch, the press clears on the next frame. With displayinfo at 0, the dial
		// shows its off texture and the needle is no longer drawn.
		Host.Frame();
		Assert.False(MTGlobals.speedometer_pushed);
		MTGlobals.displayinfo = 0;
		Host.Frame();
		Assert.Equal("off", dial.guiTexture.texture.name);
		Assert.False(Host.Controls.Exists(c => c.text == "needle"));
	}

	[Fact]
	public void TheCarSetsTheBoulderRolling_WhichHoldsTheCarUntilItReleasesTheBridge()
	{
		Level();
		Go();
		GameObject bridge = new GameObject("Bridge", typeof(Rigidbody), typeof(Brige_Holder));
		Brige_rot_Down drawbridge = new GameObject("Drawbridge", typeof(Animation), typeof(AudioSource)).AddComponent<Brige_rot_Down>();
		GameObject boulder = new GameObject("Boulder", typeof(AudioSource));
		boulder.SetActive(false);
		Sphere_Ball ball = boulder.AddComponent<Sphere_Ball>();
		ball.brige = bridge.GetComponent<Brige_Holder>();
		ball.brig = drawbridge;
		ball.cam = finish.Screencamera1;
		ball.target = ball.cam.target;
		boulder.SetActive(true);
		Host.Frame();
		Assert.True(bridge.rigidbody.isKinematic);
		// The car's hit sets the boulder rolling; the car stays at speed 0 even with up held, and
		// the camera follows the boulder.
		Host.Message("Boulder", "OnCollisionEnter", new Collision { collider = car.collider });
		Host.Hold("up");
		Host.Frames(50);
		Assert.Equal(0, car.motorSpeed);
		Assert.Equal(boulder.transform, ball.cam.target);
		Assert.False(drawbridge.two);
		// After 460 more frames the bridge is released, the drawbridge has moved and the car
		// drives again. After 150 more, the camera is back on its own target.
		Host.Frames(460);
		Assert.False(bridge.rigidbody.isKinematic);
		Assert.True(drawbridge.two);
		Assert.True(car.motorSpeed > 0);
		Host.Frames(150);
		Assert.Equal(ball.target, ball.cam.target);
	}
}
