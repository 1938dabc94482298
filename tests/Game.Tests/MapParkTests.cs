/*
 * Drives the park's attractions frame by frame through Host and checks the results by looking
 * objects up in the scene: the show stage and its dancers, the map's finish button, the ride's
 * trains and the channel wall. Each test builds its own objects with small helpers that fill the
 * components' public fields before the first frame runs. The frame counts in the tests bracket
 * each expected moment, and they fit about 50 frames a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// The park's shows: the Yola dance shows, the roller-coaster ride and the wall of video channels.
public class MapParkTests
{
	public MapParkTests()
	{
		// xUnit creates a new instance for every test, so this reset runs before each one; the map
		// GUI reference is static and would otherwise carry over from an earlier test.
		Host.Reset();
		GUI_Manager.MapGUIGO = null;
	}

	/// <summary>
	/// Materials are placeholders known only by their name, and the name is what the colour check
	/// compares.
	/// </summary>
	static Material Paint(string name) { return (Material)Host.Placeholder(typeof(Material), name); }
	static Transform Point(string name, Vector3 at) { Transform t = new GameObject(name).transform; t.position = at; return t; }

	// A show prefab with one dancer in a blue shirt that dances on the spot and then walks from one mark to another.
	static GameObject Show(string name)
	{
		GameObject dancer = Asset("Dancer");
		// The dancer's first slot holds the shirt, which is the one the show swaps for blue, and
		// skin stays as it is; so the check expects a copied blue first and then the untouched
		// skin.
		dancer.AddComponent<MeshRenderer>().sharedMaterials = new[] { Paint("shirt"), Paint("skin") };
		GameObject show = Asset(name);
		show.AddComponent<YolaShow>().Dancers = new[]
		{
			new YolaShow.YolaDancer
			{
				Prefab = dancer,
				Materials = new[] { new YolaShow.YolaDancer.DancerMaterial { oldMaterial = "shirt", newMaterial = Paint("blue") } },
				Loops = new[]
				{
					new YolaShow.YolaDancer.DanceLoop { AnimLoop = new AnimationClip { name = "clap" }, Duration = 1f },
					new YolaShow.YolaDancer.DanceLoop { AnimLoop = new AnimationClip { name = "walk" }, Duration = 2f, MoveDancer = true, StartPoint = Point("From", new Vector3(0, 0, 0)), EndPoint = Point("To", new Vector3(6, 0, 0)) }
				}
			}
		};
		return show;
	}

	static Yola_Manager Stage(float pause)
	{
		// The stage gets its own AudioSource, which the first test reads as stage.audio. Both
		// shows stand on the same spot, and each sound clip lasts 5 seconds.
		return Make<Yola_Manager>("YolaStage", m =>
		{
			m.gameObject.AddComponent<AudioSource>();
			m.TimeBetweenShows = pause;
			m.YolaShows = new[]
			{
				new Yola_Manager.Show { YolaShow = Show("FirstShow"), SoundClip = new AudioClip { length = 5f }, ShowPosition = Point("Stage", new Vector3(0, 1, 20)) },
				new Yola_Manager.Show { YolaShow = Show("SecondShow"), SoundClip = new AudioClip { length = 5f }, ShowPosition = Point("Stage2", new Vector3(0, 1, 20)) }
			};
		});
	}

	[Fact]
	public void TheYolaStagePlaysItsShowsOneAfterAnotherWithTheirMusicAndStartsOverAfterTheLast()
	{
		// With a 1 second pause the first show is still absent at 45 frames and present by 55. Its
		// 5 second music ends before frame 315, when neither show exists. The second show appears
		// within the next pause, by 365. After its own 5 seconds and another pause, the first show
		// returns by 665, so the list wraps around.
		Yola_Manager stage = Stage(1f);
		Host.Frames(45);
		Assert.Null(GameObject.Find("FirstShow(Clone)"));
		Host.Frames(10);
		GameObject first = GameObject.Find("FirstShow(Clone)");
		Assert.Equal(new Vector3(0, 1, 20), first.transform.position);
		Assert.True(stage.audio.isPlaying);
		Host.Frames(260);
		Assert.Null(GameObject.Find("FirstShow(Clone)"));
		Assert.Null(GameObject.Find("SecondShow(Clone)"));
		Host.Frames(50);
		Assert.NotNull(GameObject.Find("SecondShow(Clone)"));
		Host.Frames(300);
		Assert.NotNull(GameObject.Find("FirstShow(Clone)"));
	}

	[Fact]
	public void ADancerWearsTheShowsColoursDancesAndThenWalksToItsMark()
	{
		// With no pause the first show is up within two frames. Its clap lasts 1 second, then the
		// 2 second walk covers 6 units; one second into the walk the dancer is near x 3, and at
		// its end near 6.
		Stage(0f);
		Host.Frames(2);
		GameObject dancer = GameObject.Find("FirstShow(Clone)/Dancer(Clone)");
		Assert.Equal(new[] { "blue(Clone)", "skin" }, dancer.renderer.sharedMaterials.Select(m => m.name));
		Assert.True(dancer.animation.IsPlaying("clap"));
		Host.Frames(52);
		Assert.True(dancer.animation.IsPlaying("walk"));
		Host.Frames(50);
		Assert.InRange(dancer.transform.position.x, 2.6f, 3.4f);
		Host.Frames(60);
		Assert.InRange(dancer.transform.position.x, 5.7f, 6.3f);
	}

	[Fact]
	public void TheFinishButtonOfTheMapEndsTheShowAndTheNextOneFollows()
	{
		// Finishing removes the current show within one frame, and the half-second pause then
		// brings in the second show.
		Stage(0.5f);
		MapGUI map = new GameObject("MapGUI").AddComponent<MapGUI>();
		Host.Frames(30);
		Assert.NotNull(GameObject.Find("FirstShow(Clone)"));
		map.SendMessage("FinishShow");
		Host.Frame();
		Assert.Null(GameObject.Find("FirstShow(Clone)"));
		Host.Frames(30);
		Assert.NotNull(GameObject.Find("SecondShow(Clone)"));
	}

	[Fact]
	public void TheRollerCoasterTrainsLoopAndTheLaterOnesStartWithTheirIntro()
	{
		GameObject ride = new GameObject("Achterbahn");
		// The ride stays inactive while its three trains and their clips are built, so the ride
		// script first runs once all of them exist.
		ride.SetActive(false);
		Animation[] trains = new Animation[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject train = new GameObject("achterbahn_zug" + (i + 1));
			train.transform.parent = ride.transform;
			trains[i] = train.AddComponent<Animation>();
			trains[i]["fahren_loop"].clip.wrapMode = WrapMode.Loop;
		}
		// Only the later trains have intros, of 1 and 2 seconds. About 60 frames in, the second
		// train has moved on to its loop while the third is still in its intro; after 120 frames
		// all three loop.
		trains[1]["init1"].clip.length = 1f;
		trains[2]["init2"].clip.length = 2f;
		ride.AddComponent<RideAchterbahn>();
		ride.SetActive(true);
		Host.Frames(2);
		Assert.True(trains[0].IsPlaying("fahren_loop"));
		Assert.True(trains[1].IsPlaying("init1") && trains[2].IsPlaying("init2"));
		Host.Frames(60);
		Assert.True(trains[1].IsPlaying("fahren_loop") && trains[2].IsPlaying("init2"));
		Host.Frames(60);
		Assert.True(trains.All(t => t.IsPlaying("fahren_loop")));
	}

	// ---- the video-channel wall

	// The wall as NGUI holds it: the camera under a UI root scaled to the screen, the channels side by side,
	// each with its movie, its sound and its drag handle; the middle channel's story does not loop.
	TeamChannel[] Wall(float cameraX, float story, out Camera view)
	{
		new GameObject("TeamChannels").AddComponent<TeamChannelManager>();
		Transform root = new GameObject("UI Root").transform;
		// At this scale 768 UI units span 2 world units. The camera is a child of the root, but
		// its position is set in world space at the given x.
		root.localScale = Vector3.one * (2f / 768f);
		Camera camera = view = new GameObject("WallCamera").AddComponent<Camera>();
		camera.transform.parent = root;
		camera.transform.position = new Vector3(cameraX, 0, -10);
		Transform row = new GameObject("Channels").transform;
		TeamChannel[] channels = new TeamChannel[3];
		for (int i = 0; i < 3; i++)
		{
			int n = i;
			channels[i] = Make<TeamChannel>("Channel" + i, c =>
			{
				c.transform.parent = row;
				// Channels stand 10 apart, at x 0, 10 and 20. The middle one's sound does not loop
				// and lasts story seconds; the others last 100.
				c.transform.position = new Vector3(n * 10, 0, 0);
				c.movieObject = new GameObject("Movie" + n);
				c.movieObject.AddComponent<MovieTextureProxy>();
				c.movieObject.AddComponent<MMT.MobileMovieTexture>();
				AudioSource sound = c.gameObject.AddComponent<AudioSource>();
				sound.clip = new AudioClip { length = n == 1 ? story : 100f };
				sound.loop = n != 1;
				TeamChannelDragCamera drag = c.gameObject.AddComponent<TeamChannelDragCamera>();
				// Each drag handle is given the wall camera, the row of channels and a scale with
				// no vertical part.
				drag.target = camera; drag.snapToObjectChildren = row; drag.scale = new Vector2(1, 0);
			});
		}
		return channels;
	}
	/// <summary>
	/// A channel counts as playing only when its movie runs and is not paused.
	/// </summary>
	static bool Playing(TeamChannel c) { MMT.MobileMovieTexture m = c.movieObject.GetComponent<MMT.MobileMovieTexture>(); return m.IsPlaying && !m.Pause; }

	[Fact]
	public void TheWallSnapsToTheNearestChannelWhichAloneIsSeenAndHeard()
	{
		Camera view;
		// Starting at x 8, the nearest channel is the middle one at 10. Only its movie plays and
		// only its sound is unmuted, and the camera ends within half a unit of 10.
		TeamChannel[] channels = Wall(8f, 100f, out view);
		Host.Frames(150);
		Assert.Equal(new[] { false, true, false }, channels.Select(Playing));
		Assert.Equal(new[] { true, false, true }, channels.Select(c => c.audio.mute));
		Host.Frames(450);
		Assert.InRange(view.transform.position.x, 9.5f, 10.5f);
	}

	[Fact]
	public void AChannelWhoseStoryEndedIsHiddenAndTheWallMovesToTheOneBefore()
	{
		Camera view;
		// With a 4 second story the middle sound ends and that channel is deactivated. The first
		// channel then gets attention and plays, the camera settles near x 0, and the last channel
		// stays stopped.
		TeamChannel[] channels = Wall(10f, 4f, out view);
		Host.Frames(250);
		Assert.False(channels[1].gameObject.activeSelf);
		Assert.True(channels[0].Attention);
		Assert.True(Playing(channels[0]));

		Host.Frames(1500);
		Assert.InRange(view.transform.position.x, -0.5f, 0.5f);
		Assert.False(Playing(channels[2]));
	}
}
