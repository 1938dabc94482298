/*
 * Checks the bowling score labels, strike and spare effects and the scene dressing done by
 * Configs, through the scene host. Frame labels read the static Bowling.FrameLabels table, so each
 * test first sets every entry back to −1. The GUI test sets frame values and sends a Strike
 * message; the Configs tests build tagged objects, run BeforeInit and Init, and check the
 * materials, photo, name and sounds those calls are expected to apply, and that Init dresses the
 * room only once until BeforeInit runs again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class ArcadeBowlingTests
{
	public ArcadeBowlingTests()
	{
		Host.Reset();
		// The table is static and outlives a test, so the keys are copied with ToList before each
		// value is set, since a dictionary cannot be changed while it is being enumerated.
		foreach (string frame in Bowling.FrameLabels.Keys.ToList()) Bowling.FrameLabels[frame] = -1;
	}

	static Material M(string name) { return (Material)Host.Placeholder(typeof(Material), name); }
	/// <summary>
	/// Lists the names of the renderer's shared materials in slot order, which is what the dressing
	/// asserts compare.
	/// </summary>
	static string[] Names(GameObject g) { return g.renderer.sharedMaterials.Select(m => m.name).ToArray(); }

	static UILabel Label(Bowling.Frames frame)
	{
		UILabel label = new GameObject(frame.ToString(), typeof(UILabel)).GetComponent<UILabel>();
		// The label shows the entry of FrameLabels named after this frame, as f1_1 or Total.
		label.gameObject.AddComponent<Bowling_FrameScoreLabel>().Frame = frame;
		return label;
	}

	[Fact]
	public void FrameLabelsShowMarksAndScoresAndAStrikeShowsItsEffectForItsLength()
	{
		UILabel first = Label(Bowling.Frames.f1_1), second = Label(Bowling.Frames.f1_2), frame = Label(Bowling.Frames.f1), total = Label(Bowling.Frames.Total);
		GameObject strike = new GameObject("Strike", typeof(Animation)), spare = new GameObject("Spare", typeof(Animation));
		strike.animation.clip = new AnimationClip { name = "StrikeShow", length = 1f };
		Make<BowlingGUI>("GUI", g => { g.gameObject.AddComponent<AudioSource>(); g.StrikeEffect = strike; g.SpareEffect = spare; });
		Host.Frame();
		Assert.False(strike.activeSelf);
		Assert.False(spare.activeSelf);

		// The expected texts show that 100 on a first ball reads "X", 50 on a second ball reads
		// "/", a frame total of 20 reads "20" and an entry left at −1 reads empty.
		Bowling.FrameLabels["f1_1"] = 100;
		Bowling.FrameLabels["f1_2"] = 50;
		Bowling.FrameLabels["f1"] = 20;
		Bowling.GUIObject.SendMessage("Strike");
		Host.Frame();
		Assert.Equal(new[] { "X", "/", "20", "" }, new[] { first.text, second.text, frame.text, total.text });
		Assert.True(strike.activeSelf);
		Assert.True(strike.animation.IsPlaying("StrikeShow"));
		// The strike clip is 1 long, so after 50 more frames the effect is expected to be hidden
		// again.
		Host.Frames(50);
		Assert.False(strike.activeSelf);
		Assert.False(spare.activeSelf);
	}

	[Fact]
	public void TheRoomSettingsDressTheTaggedObjectsOnceUntilBeforeInit()
	{
		GameObject room = new GameObject("Room", typeof(MeshRenderer)) { tag = "room" }, camera = new GameObject("Camera", typeof(AudioSource)) { tag = "MainCamera" };
		List<GameObject> alleys = new List<GameObject>();
		foreach (string tag in new[] { "colons", "alley", "alley", "ball_area", "alley.border.cap", "alley.border", "alley.border.top" })
		{
			GameObject g = new GameObject(tag, typeof(MeshRenderer)) { tag = tag };
			// Each alley starts with two materials; Init is expected to keep the first and replace
			// only the second with the alley material.
			if (tag == "alley") { g.renderer.sharedMaterials = new[] { M("Lane"), M("Old") }; alleys.Add(g); }
		}
		AudioClip start = (AudioClip)Host.Placeholder(typeof(AudioClip), "Start");
		start.length = 5f;
		Make<Configs>("Configs", c =>
		{
			c._Sounds = new SoundsConfig { _StartClip = start };
			c._Materials = new MaterialsConfig { _Back = M("Back"), _Roof = M("Roof"), _Walls = M("Walls"), _Colons = M("Colons"), _Alley = M("Alley"), _Floor = M("Floor"), _AlleyBorderCap = M("Cap"), _AlleyBorder = M("Border"), _AlleyTopBorder = M("Top") };
		});
		Configs.BeforeInit();
		Configs.Init();
		// The room gets four slots, back, roof and walls twice; the other tagged objects take
		// their material in the first slot, and the start clip plays from the camera's audio
		// source.
		Assert.Equal(new[] { "Back", "Roof", "Walls", "Walls" }, Names(room));
		Assert.All(alleys, a => Assert.Equal(new[] { "Lane", "Alley" }, Names(a)));
		Assert.Equal(new[] { "Colons", "Floor", "Cap", "Border", "Top" }, new[] { "colons", "ball_area", "alley.border.cap", "alley.border", "alley.border.top" }.Select(t => Names(GameObject.FindWithTag(t))[0]));
		Assert.True(camera.audio.isPlaying);

		// A second Init without BeforeInit must leave a changed room alone; only after BeforeInit
		// does Init dress it again.
		room.renderer.sharedMaterial = M("Bare");
		Configs.Init();
		Assert.Equal(new[] { "Bare" }, Names(room));
		Configs.BeforeInit();
		Configs.Init();
		Assert.Equal("Back", Names(room)[0]);
	}

	[Fact]
	public void InTheLaneSceneThePlayersPhotoNameAndMusicAreSet()
	{
		Host.Scenes = new[] { "BowlingMenu", "Bowling" };
		// Loading scene 1 makes "Bowling" the current scene, where Init is expected to set the
		// player's photo and name and to play the main music on the ball's audio source.
		Application.LoadLevel(1);
		Host.Frame();
		foreach (string tag in new[] { "room", "alley", "ball_area" }) new GameObject(tag, typeof(MeshRenderer)) { tag = tag };
		GameObject photo = new GameObject("Photo", typeof(GUITexture)) { tag = "photo" }, name = new GameObject("Name", typeof(GUIText)) { tag = "name" }, ball = new GameObject("Ball", typeof(AudioSource)) { tag = "ball" };
		Texture face = new Texture();
		AudioClip music = (AudioClip)Host.Placeholder(typeof(AudioClip), "Main");
		music.length = 60f;
		Make<Configs>("Configs", c => { c._Sounds = new SoundsConfig { _MainClip = music }; c._Materials = new MaterialsConfig(); c._PlayersName = "Ann"; c._PlayersPhoto = face; });
		Configs.BeforeInit();
		Configs.Init();
		Assert.Same(face, photo.guiTexture.texture);
		Assert.Equal("Ann", name.guiText.text);
		Assert.Same(music, ball.audio.clip);
		Assert.True(ball.audio.isPlaying);
	}
}
