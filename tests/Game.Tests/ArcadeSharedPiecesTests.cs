/*
 * Covers small parts that several arcade games share: the music player kept across scene loads,
 * the score labels and their small-screen font, the balloon string hung from the hand, and the
 * crowd cheering for a fast truck. Each test builds its own objects after the constructor resets
 * Host.
 */
using System;
using UnityEngine;
using Xunit;

public class ArcadeSharedPiecesTests
{
	public ArcadeSharedPiecesTests()
	{
		Host.Reset();
	}

	[Fact]
	public void OnlyTheFirstMusicPlayerPlaysOnAcrossSceneLoads()
	{
		new GameObject("Music", typeof(musicplayer)) { tag = "MusicPlayer" };
		GameObject second = new GameObject("Music again") { tag = "MusicPlayer" };
		// The second player is added after its tag is set, so it sees the first already present;
		// after a level load only the first survives.
		second.AddComponent<musicplayer>();
		Application.LoadLevel("Next");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Music"));
		Assert.Null(GameObject.Find("Music again"));
	}

	[Fact]
	public void ScoreLabelsShowThePointsInRedAndSmallScreensGetTheSmallFont()
	{
		PlayerText player = new GameObject("Player score", typeof(GUIText), typeof(PlayerText)).GetComponent<PlayerText>();
		AiText ai = new GameObject("Ai score", typeof(GUIText), typeof(AiText)).GetComponent<AiText>();
		CurrentMiniGame.PlayerPoints = 3;
		CurrentMiniGame.OpponentPoints = 7;
		Font small = (Font)Host.Placeholder(typeof(Font), "Small");
		GameObject label = new GameObject("Label", typeof(GUIText), typeof(scoreGUIFontChange));
		label.GetComponent<scoreGUIFontChange>().smallFont = small;
		Screen.width = 640;
		// Screen.width is static, so it is set back to 1024 in finally even if the frame throws.
		// At 640 the label takes the small font and removes its scoreGUIFontChange.
		try { Host.Frame(); }
		finally { Screen.width = 1024; }
		// The labels show PlayerPoints and OpponentPoints with two spaces after the name, and the
		// Ai label is red.
		Assert.Equal("Player  3", player.guiText.text);
		Assert.Equal("Ai  7", ai.guiText.text);
		Assert.Equal(Color.red, ai.guiText.material.color);
		Assert.Same(small, label.guiText.font);
		Assert.Null(label.GetComponent<scoreGUIFontChange>());
	}

	[Fact]
	public void TheBalloonStringHangsFromTheHandAndTheVerticalAxisSetsItsLength()
	{
		GameObject hand = new GameObject("Hand", typeof(Rigidbody)) { tag = "Player Hand" };
		hand.transform.position = new Vector3(1f, 2f, 0f);
		Transform[] segments = new Transform[4];
		// Index 0 stays empty: the segments are 1 to 3, each with a 0.5 linear limit.
		for (int i = 1; i < 4; i++)
		{
			ConfigurableJoint joint = new GameObject("Segment " + i).AddComponent<ConfigurableJoint>();
			joint.linearLimit = new SoftJointLimit { limit = 0.5f };
			segments[i] = joint.transform;
		}
		GameObject balloon = new GameObject("Balloon");
		// The balloon stays inactive while the segments and LineRenderer are assigned, so
		// BalloonString starts with both already set.
		balloon.SetActive(false);
		BalloonString line = balloon.AddComponent<BalloonString>();
		line.segements = segments;
		line.@string = balloon.AddComponent<LineRenderer>();
		balloon.SetActive(true);
		// Segment 3 hangs 3 × 0.5 above the hand, at y 2 + 1.5 = 3.5, and segment 1 is joined to
		// the hand's rigidbody.
		Assert.Equal(new Vector3(1f, 3.5f, 0f), segments[3].position);
		Assert.Same(hand.rigidbody, segments[1].GetComponent<ConfigurableJoint>().connectedBody);

		// Holding up lengthens the limits: 2 after 10 frames and 10 after 210.
		Host.Hold("up");
		Host.Frames(10);
		Assert.Equal(2f, segments[2].GetComponent<ConfigurableJoint>().linearLimit.limit, 3);
		Host.Frames(200);
		Assert.Equal(10f, segments[1].GetComponent<ConfigurableJoint>().linearLimit.limit, 3);
	}

	[Fact]
	public void TheCrowdCheersWhenTheTruckRunsFast()
	{
		Car car = new GameObject("Truck", typeof(Rigidbody), typeof(Car)).GetComponent<Car>();
		// The Car is disabled so its own updates do not run and the 120 forward speed set here
		// stays. The cheer starts after more than 90 and at most 100 frames.
		car.enabled = false;
		car.rigidbody.velocity = new Vector3(0f, 0f, 120f);
		Applause crowd = new GameObject("Crowd", typeof(AudioSource), typeof(Applause)).GetComponent<Applause>();
		crowd.car = car;
		crowd.audio.clip = (AudioClip)Host.Placeholder(typeof(AudioClip), "Cheer");
		crowd.audio.clip.length = 3f;
		Host.Frames(90);
		Assert.False(crowd.audio.isPlaying);
		Host.Frames(10);
		Assert.True(crowd.audio.isPlaying);
	}
}
