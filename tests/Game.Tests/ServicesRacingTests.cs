/*
 * Exercises the racing AI and some small behaviours through the test host, with a fresh scene for
 * each test. The racing fixture writes an eight-node closed racing line as JSON into a placeholder
 * TextAsset and hands it to ProRacingAI with default traits and respawn settings. It then binds
 * the AI to a car body placed at the line's start. Each racing test moves or pushes that body and
 * reads the inputs GetInput writes into one shared InputParameters. The helper tests build their
 * own objects and step frames or send messages by object name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The racing AI (ProRacingAI on a racing line loaded from JSON, BaseCheckpoint) and the small helpers of 006.
public class ServicesRacingTests
{
	readonly ProRacingAI ai;
	readonly GameObject car;
	readonly Rigidbody body;
	readonly ProRacingAI.InputParameters input = new ProRacingAI.InputParameters();

	// A clockwise ring of radius 50 seen from above, starting at (0, 0, 50) heading along +x.
	public ServicesRacingTests()
	{
		Host.Reset();
		TextAsset line = (TextAsset)Host.Placeholder(typeof(TextAsset), "Ring");
		// Node i sits at (50 sin(i·45°), 0, 50 cos(i·45°)), so node 0 is at (0, 0, 50) and node 2
		// at (50, 0, 0), and the nodes run clockwise from above. InvariantCulture keeps a dot as
		// the decimal separator that JSON needs, whatever the locale.
		line.text = "{\"closedPath\":true,\"nodes\":[" + string.Join(",", Enumerable.Range(0, 8).Select(i =>
			"{\"position\":[" + (50 * Mathf.Sin(i * 45 * Mathf.Deg2Rad)).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",0," +
			(50 * Mathf.Cos(i * 45 * Mathf.Deg2Rad)).ToString(System.Globalization.CultureInfo.InvariantCulture) + "]}")) + "]}";
		ai = new ProRacingAI { racingLineFiles = new[] { line }, traits = new DriverTraits(), respawn = new RespawnParameters() };
		car = new GameObject("Car");
		body = car.AddComponent<Rigidbody>();
		// The car starts on node 0 with yaw 90, facing +x along the ring, before Init binds the AI
		// to its body.
		Place(0f, 0f, 90f);
		ai.Init(body);
	}

	// Puts the car at the ring's angle (degrees), radius offset and heading (yaw, degrees).
	void Place(float angle, float inward, float yaw)
	{
		// A positive inward moves the car toward the centre: inward 3 at angle 0 gives (0, 0, 47).
		float r = 50f - inward;
		car.transform.position = new Vector3(r * Mathf.Sin(angle * Mathf.Deg2Rad), 0f, r * Mathf.Cos(angle * Mathf.Deg2Rad));
		car.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
	}

	[Fact]
	public void TheDriverThrottlesIntoTheBendAndBrakesWhenTooFast()
	{
		ai.GetInput(input);
		Assert.Equal(1f, input.throttle);
		Assert.Equal(0f, input.brake);
		Assert.InRange(input.steering, 0.001f, 0.2f);

		// At 30 along +x the car is too fast for the bend, so it brakes fully and steers to full
		// lock on the same side as the gentle steer above.
		body.velocity = Vector3.right * 30f;
		ai.GetInput(input);
		Assert.Equal(0f, input.throttle);
		Assert.Equal(1f, input.brake);
		Assert.Equal(1f, input.steering);
	}

	[Fact]
	public void ASlideCapsTheThrottleAndRaisesTheBrakeAlikeEitherWay()
	{
		foreach (float side in new[] { 1f, -1f })
		{
			// The car moves at speed 5, 30° off its +x heading, first to one side and then the
			// other: about 4.33 forward and 2.5 sideways. Both sides must give the same 0.25 caps.
			body.velocity = new Vector3(5f * Mathf.Cos(30f * Mathf.Deg2Rad), 0f, side * 5f * Mathf.Sin(30f * Mathf.Deg2Rad));
			ai.GetInput(input);
			Assert.Equal(0.25f, input.throttle, 3);
			Assert.Equal(0.25f, input.brake, 3);
		}
	}

	[Fact]
	public void ASlowCarFacingAwayFromTheLineTurnsBackRound()
	{
		// The line lies ahead: drive on and turn right.
		Place(0f, 1f, 325f);
		// Steering is preset to a non-zero value, so the full lock asserted below must come from
		// GetInput.
		input.steering = 0.5f;
		ai.GetInput(input);
		Assert.Equal(new[] { 1f, 0f, 1f }, new[] { input.throttle, input.brake, input.steering });

		// The line lies behind: brake and turn the other way.
		Place(0f, 3f, 280f);
		input.steering = 0.5f;
		ai.GetInput(input);
		Assert.Equal(new[] { 0f, 1f, -1f }, new[] { input.throttle, input.brake, input.steering });
	}

	[Fact]
	public void CrossingTheStartGoingForwardCountsALap()
	{
		// Forty-four steps of 9°, each heading along the tangent, carry the car 396° round the
		// ring. That is one lap and 36° more, or 36/360 = 0.1 of the track.
		for (int step = 1; step <= 44; step++)
		{
			Place(step * 9f, 0f, 90f + step * 9f);
			body.velocity = car.transform.forward * 10f;
			ai.GetInput(input);
		}
		Assert.Equal(1, ai.labNumber);
		Assert.InRange(ai.trackPercentage, 0.09f, 0.11f);
	}

	[Fact]
	public void ACarGoingTheWrongWayIsCountedOnceAndRespawnedOnTheLine()
	{
		ai.respawn.respawnOnWrongWay = true;
		// Yaw 270 faces -x, against the ring's direction.
		Place(0f, 0f, 270f);
		ai.GetInput(input);
		Assert.Equal(1, ai.wrongWayCount);

		for (int i = 0; i < 160; i++)
			ai.GetInput(input);
		// The count stays at 1 however long the car stays wrong-way, and the car ends one unit
		// above node 0, facing +x.
		Assert.Equal(1, ai.wrongWayCount);
		Assert.True(Vector3.Distance(new Vector3(0f, 1f, 50f), car.transform.position) < 0.01f);
		Assert.True(Vector3.Dot(Vector3.right, car.transform.forward) > 0.99f);
	}

	[Fact]
	public void ACheckpointRegistersAListedCarByAnyOfItsColliders()
	{
		// The manager's instance outlives a single test, so its record is emptied first.
		BaseCheckpointManager.instance.passed.Clear();
		GameObject gate = new GameObject("Gate");
		BoxCollider gateCollider = gate.AddComponent<BoxCollider>();
		gateCollider.isTrigger = true;
		gate.AddComponent<BaseCheckpoint>().vehicles = new List<Rigidbody> { body };
		GameObject wheel = new GameObject("Wheel");
		wheel.transform.parent = car.transform;
		GameObject stranger = new GameObject("Stranger");
		Rigidbody strangerBody = stranger.AddComponent<Rigidbody>();

		// The wheel has no body of its own and counts for the listed car through its parent; the
		// stranger's body is not in the gate's list.
		Host.Message("Gate", "OnTriggerEnter", wheel.AddComponent<SphereCollider>());
		Host.Message("Gate", "OnTriggerEnter", stranger.AddComponent<BoxCollider>());

		Assert.Equal(new Collider[] { gateCollider }, BaseCheckpointManager.instance.passed[body]);
		Assert.False(BaseCheckpointManager.instance.passed.ContainsKey(strangerBody));
	}
}

public class ServicesHelperTests
{
	public ServicesHelperTests()
	{
		Host.Reset();
	}

	[Fact]
	public void TheCameraFollowsThePlayer()
	{
		// Only its tag marks this object as the player, since its name is not Player.
		GameObject player = new GameObject("Hero") { tag = "Player" };
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<CameraFixTo>();
		Host.Frame();
		player.transform.position = new Vector3(3f, 4f, 5f);
		player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Host.Frame();

		Assert.Equal(player.transform.position, camera.transform.position);
		Assert.Equal(player.transform.rotation, camera.transform.rotation);
	}

	[Fact]
	public void AHitOnAnObjectWithAPrefabSpawnsItAtTheContact()
	{
		GameObject spark = (GameObject)Host.Placeholder(typeof(GameObject), "Spark");
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<PrefabOnObject>().prefab = spark;
		new GameObject("Ball").AddComponent<InstantiateOnCollision>();
		Collision hit = new Collision { collider = wall.AddComponent<BoxCollider>() };
		hit.contacts = new[] { new ContactPoint { point = new Vector3(1f, 2f, 3f), normal = Vector3.up } };

		Host.Message("Ball", "OnCollisionEnter", hit);

		Assert.Equal(new Vector3(1f, 2f, 3f), GameObject.Find("Spark(Clone)").transform.position);
	}

	[Fact]
	public void BowlingFrameLabelsShowStrikeSpareAndScore()
	{
		GameObject frame = new GameObject("Frame3");
		UILabel label = frame.AddComponent<UILabel>();
		frame.AddComponent<Bowling_FrameScoreLabel>().Frame = Bowling.Frames.f3;
		List<string> shown = new List<string>();
		try
		{
			foreach (int value in new[] { 100, 50, 7, -1 })
			{
				// The values 100, 50, 7 and -1 should show as strike, spare, the number and
				// nothing. The finally block restores the shared entry even if a frame throws.
				Bowling.FrameLabels["f3"] = value;
				Host.Frame();
				shown.Add(label.text);
			}
		}
		finally
		{
			Bowling.FrameLabels["f3"] = -1;
		}
		Assert.Equal(new[] { "X", "/", "7", "" }, shown);
	}

	[Fact]
	public void TheCubeTurnsAtItsSpeedUntilPaused()
	{
		Prime31.CubeRotator cube = new GameObject("Cube").AddComponent<Prime31.CubeRotator>();
		Host.Frames(50);
		// Fifty frames turn the cube 15° about z, which is 0.3° a frame; while paused, ten more
		// frames leave it there.
		Assert.Equal(15f, cube.transform.eulerAngles.z, 2);

		cube.togglePauseRotation();
		Host.Frames(10);
		Assert.Equal(15f, cube.transform.eulerAngles.z, 2);
	}
}
