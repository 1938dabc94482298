/*
 * Drives the comic and dialog shells through Host's simulated frames. Comic and Dialogs build each
 * scene with its objects inactive until they are wired, and Seconds turns a wait into a frame
 * count. Each test then reads FSM events, FSM variables, ProfilePrefs keys or Host.Loads. The
 * constructor clears Host, the prefs and the time scale, so no state carries over, since xUnit
 * makes a new instance for each test.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

// Comics: StoryManager flies the camera FSM over the strips (children named 1, 2, ...), the FSM's CheckForBubble and
// ShowBubble actions show the bubbles, the finish GUI comes at the end; ComicGUI pauses, resumes, replays and skips.
// DialogManager: the PlayMaker-driven dialog panel.
public class ShellStoryTests
{
	StoryManager story;
	GameObject finish;

	public ShellStoryTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		// Pause leaves the time scale at 0, so it is put back to 1 before each test.
		Time.timeScale = 1f;
	}

	// A comic scene: the main camera, the story with its camera-fly FSM and two strips of two bubbles each (added
	// in the wrong order), and the finish GUI with its button.
	void Comic()
	{
		new GameObject("Main Camera", typeof(Camera)).camera.orthographicSize = 10f;
		GameObject storyObject = new GameObject("Story", typeof(PlayMakerFSM));
		// Kept inactive so StoryManager does not start before its strips exist, since Unity runs a
		// component's start-up only once its object is active.
		storyObject.SetActive(false);
		story = storyObject.AddComponent<StoryManager>();
		// Strips are added as "2" then "1". The tests expect the first flight to reach "1" and
		// comicPositions[0] to be it, so the story orders the strips by name rather than by child
		// order.
		foreach (string n in new[] { "2", "1" })
		{
			GameObject strip = new GameObject(n);
			strip.transform.parent = storyObject.transform;
			StoryInfo info = strip.AddComponent<StoryInfo>();
			info.name = "";
			// With the camera's orthographic size of 10, a requireZoom of 2 gives the FSM a
			// required zoom of 10 / 2 = 5, as the first test checks.
			info.requireZoom = 2f;
			info.bubbles = new[] { new GameObject(n + "a"), new GameObject(n + "b") };
		}
		storyObject.SetActive(true);
		finish = new GameObject("FinishButton");
		GameObject finishGUI = new GameObject("ComicFinishedGUI");
		// Inactive so the finish button is linked before ComicFinishedGUI starts; the button
		// itself stays hidden until the comic ends.
		finishGUI.SetActive(false);
		finishGUI.AddComponent<ComicFinishedGUI>().ComicsFinishButton = finish;
		finishGUI.SetActive(true);
		Host.Frame();
	}

	/// <summary>
	/// Ceiling rounds up so the simulated time is never less than s, then one more frame runs past
	/// it.
	/// </summary>
	static void Seconds(float s) { Host.Frames((int)System.Math.Ceiling(s / Host.FrameStep) + 1); }

	CheckForBubble Check()
	{
		// A fresh action bound to the story's FSM; its two named events let a test read which one
		// was sent from LastEvent.
		return new CheckForBubble { Fsm = story.cameraFlyFsm.Fsm, bubbleFound = new FsmEvent("found"), bubbleNotFound = new FsmEvent("none") };
	}

	[Fact]
	public void TheStoryFliesToTheFirstStripAfterItsWait()
	{
		Comic();
		Assert.False(finish.activeSelf);
		// -1 means no strip has been reached yet.
		Assert.Equal(-1, story.comicIndex);

		Seconds(story.waitTime);

		Assert.Equal("NextCar", story.cameraFlyFsm.Fsm.LastEvent);
		Assert.Equal("1", story.position.Value.name);
		Assert.Equal(5f, story.fsmRequireZoom.Value);
		Assert.Equal(GameObject.Find("Main Camera"), story.cameraFlyFsm.FsmVariables.GetFsmGameObject("camera").Value);
	}

	[Fact]
	public void CheckForBubbleShowsTheBubblesOneByOneThenReportsNone()
	{
		Comic();
		Seconds(story.waitTime);
		StoryInfo strip = story.comicPositions[0].GetComponent<StoryInfo>();
		// The bubbles were created active, so the story hides them when it starts.
		Assert.False(strip.bubbles[0].activeSelf);

		Check().OnEnter();
		Assert.True(strip.bubbles[0].activeSelf);
		Assert.False(strip.bubbles[1].activeSelf);
		Assert.Equal(strip.bubbles[0], story.cameraFlyFsm.Fsm.GetFsmGameObject("currentBubble").Value);
		Assert.Equal("found", story.cameraFlyFsm.Fsm.LastEvent);

		// The second call shows bubble 1, and the third finds none left in this two-bubble strip.
		Check().OnEnter();
		Check().OnEnter();
		Assert.True(strip.bubbles[1].activeSelf);
		Assert.Equal("none", story.cameraFlyFsm.Fsm.LastEvent);
	}

	[Fact]
	public void ShowBubbleShowsTheCurrentBubbleWithoutMovingOn()
	{
		Comic();
		Seconds(story.waitTime);
		StoryInfo strip = story.comicPositions[0].GetComponent<StoryInfo>();
		new ShowBubble { Fsm = story.cameraFlyFsm.Fsm, finishEvent = new FsmEvent("shown") }.OnEnter();

		Assert.True(strip.bubbles[0].activeSelf);
		Assert.Equal(0, strip.bubbleIndex);
		Assert.Equal("shown", story.cameraFlyFsm.Fsm.LastEvent);
	}

	[Fact]
	public void AdvancingOverTheLastStripShowsTheFinishAndStopsTheFlight()
	{
		Comic();
		Seconds(story.waitTime);
		story.Advance();
		Assert.Equal(1, story.comicIndex);
		Assert.Equal("2", story.position.Value.name);
		Assert.False(finish.activeSelf);

		// Advancing past the last of the two strips stops the flyby, but the finish button shows
		// only after a further 2.5 seconds.
		story.Advance();
		Assert.Equal("StopFlyby", story.cameraFlyFsm.Fsm.LastEvent);
		Seconds(2.5f);
		Assert.True(finish.activeSelf);
	}

	[Fact]
	public void TheCameraFollowsTheFsmZoomWhileZooming()
	{
		Comic();
		// Setting the current zoom alone leaves the camera at 10; the camera takes the value only
		// once fsmZoomIn is set.
		story.fsmCurrentZoom.Value = 7f;
		Host.Frame();
		Assert.Equal(10f, GameObject.Find("Main Camera").camera.orthographicSize);

		story.fsmZoomIn.Value = true;
		Host.Frame();
		Assert.Equal(7f, GameObject.Find("Main Camera").camera.orthographicSize);
	}

	[Fact]
	public void TheComicGUIPausesResumesReplaysAndSkips()
	{
		Application.LoadLevel("Themepark_comics01_boys");
		Host.Frame();
		// The scene's own load is cleared so that only the Replay and Skip loads are counted:
		// Replay reloads the current comic, and Skip goes to map selection.
		Host.Loads.Clear();
		GameObject gui = new GameObject("ComicGUI");
		gui.AddComponent<ComicGUI>();
		gui.SendMessage("Pause");
		Assert.Equal(0f, Time.timeScale);
		gui.SendMessage("Resume");
		Assert.Equal(1f, Time.timeScale);

		gui.SendMessage("Replay");
		Host.Frame();
		// A new ComicGUI receives Skip after the replay's load has run.
		gui = new GameObject("ComicGUI");
		gui.AddComponent<ComicGUI>().SendMessage("Skip");
		Host.Frame();
		Assert.Equal(new[] { "Themepark_comics01_boys", "Map_Selection" }, Host.Loads);
	}

	[Fact]
	public void ReplayFromTheFinishRestartsTimeAndTheComic()
	{
		Application.LoadLevel("Themepark_comics02_girls");
		Host.Frame();
		Time.timeScale = 0f;
		new GameObject("Finished").AddComponent<ComicFinishedGUI>().SendMessage("Replay");
		Host.Frame();

		Assert.Equal(1f, Time.timeScale);
		// Loads[0] is this test's own load, so the replay is the second entry.
		Assert.Equal("Themepark_comics02_girls", Host.Loads[1]);
	}

	// The dialog scene: the manager with its FSM and voice, two dialogs, the panel with its text and picture.
	DialogManager Dialogs(string secondScene)
	{
		// The BoxCollider lets Host.Click reach the holder.
		GameObject holder = new GameObject("Dialogs", typeof(PlayMakerFSM), typeof(AudioSource), typeof(BoxCollider));
		holder.GetComponent<PlayMakerFSM>().FsmName = "dialogFSM";
		holder.SetActive(false);
		DialogManager manager = holder.AddComponent<DialogManager>();
		// Each row is ID, text, picture, next ID and next scene: dialog 0 leads to 1, and dialog 1
		// leads back to 0 and carries the scene under test.
		string[,] dialogs = { { "0", "intro_text", "intro_pic", "1", "" }, { "1", "bye_text", "bye_pic", "0", secondScene } };
		for (int i = 0; i < 2; i++)
		{
			GameObject d = new GameObject(dialogs[i, 0]);
			d.transform.parent = holder.transform;
			DialogInfo info = d.AddComponent<DialogInfo>();
			info.name = ""; info.desc = dialogs[i, 1]; info.image = dialogs[i, 2]; info.nextDialogID = dialogs[i, 3]; info.nextScene = dialogs[i, 4];
		}
		manager.dialogPanel = new GameObject("Panel");
		manager.dialogDesc = new GameObject("Desc").AddComponent<UILabelDynamic>();
		GameObject picture = new GameObject("Picture", typeof(UITexture));
		// A material from Host.Placeholder gives the picture a mainTexture whose name can be read
		// back.
		picture.GetComponent<UITexture>().material = (Material)Host.Placeholder(typeof(Material), "Picture");
		manager.dialogImage = picture.AddComponent<UITextureDynamic>();
		holder.SetActive(true);
		Host.Frame();
		Seconds(manager.waitTime);
		return manager;
	}

	[Fact]
	public void TheDialogPanelShowsTheSavedDialogAndClicksOnToTheNext()
	{
		DialogManager manager = Dialogs("");
		Assert.Equal("Show Dialog", manager.dialogFSM.Fsm.LastEvent);
		Assert.Equal(manager.dialogPanel, manager.dialogFSM.FsmVariables.GetFsmGameObject("panel").Value);
		Assert.Equal(1024f, manager.dialogPanel.transform.localPosition.x);
		Assert.Equal("intro_text", manager.dialogDesc.GetComponent<UILabel>().text);
		Assert.Equal("intro_pic", manager.dialogImage.GetComponent<UITexture>().material.mainTexture.name);

		// With no saved ID, dialog 0 shows first. Each click saves its next ID and shows that
		// dialog, and clicking dialog 1 hides the panel while saving 0.
		Host.Click("Dialogs");
		Host.Frame();
		Assert.Equal("1", ProfilePrefs.GetString("DialogID"));
		Assert.Equal("bye_text", manager.dialogDesc.GetComponent<UILabel>().text);

		Host.Click("Dialogs");
		Host.Frame();
		Assert.Equal("Hide Dialog", manager.dialogFSM.Fsm.LastEvent);
		Assert.Equal("0", ProfilePrefs.GetString("DialogID"));
	}

	[Fact]
	public void ADialogWithASceneEndsTheRunAndTheFsmLoadsIt()
	{
		// Starting from saved ID 1 shows the second dialog at once. Its click hides the panel, and
		// ChangeScene, sent here by hand as the FSM would send it, loads the dialog's scene.
		ProfilePrefs.SetString("DialogID", "1");
		DialogManager manager = Dialogs("Map1_main");
		Assert.Equal("bye_text", manager.dialogDesc.GetComponent<UILabel>().text);

		Host.Click("Dialogs");
		Host.Frame();
		Assert.Equal("Hide Dialog", manager.dialogFSM.Fsm.LastEvent);
		manager.SendMessage("ChangeScene");
		Host.Frame();
		Assert.Equal(new[] { "Map1_main" }, Host.Loads);
	}
}
