/*
 * Each test moves between scenes through Application.LoadLevel or a scene component, then compares
 * Host.Loads, the names of the scenes loaded in order, with the expected sequence. The constructor
 * sets a four-scene build list so that index-based navigation has known neighbours. Enter loads a
 * starting scene and then clears Loads, so only the test's own loads are compared. Buttons are
 * driven with Host.Message or Host.Click, each followed by a frame before the asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// Scene changes: by build index (Startup, SceneManager), by button (LoadSceneBtnCmd, LoadScene, LoadLevelOnMouse,
// GoToThemePark), by trigger (LoadSceneTeleporter), by the round-over screen (NextLevel), through the progress bar.
public class ShellNavigationTests
{
	public ShellNavigationTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		// The build indices are CDKey 0, Startup 1, 01_Start_scene 2 and GameOver 3.
		Host.Scenes = new[] { "CDKey", "Startup", "01_Start_scene", "GameOver" };
	}

	static void Enter(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
		Host.Loads.Clear();
	}

	static LoadSceneBtnCmd Button(SceneDatabase.Scenes target)
	{
		// The collider makes the button clickable, and Scene chooses its target from
		// SceneDatabase.Scenes.
		LoadSceneBtnCmd button = new GameObject("Button", typeof(BoxCollider)).AddComponent<LoadSceneBtnCmd>();
		button.Scene = target;
		return button;
	}

	[Fact]
	public void StartupGoesToTheNextSceneByIndex()
	{
		Enter("Startup");
		// From Startup at index 1, the next index is 2, which is 01_Start_scene.
		new GameObject("Startup").AddComponent<Startup>();
		Host.Frame();

		Assert.Equal(new[] { "01_Start_scene" }, Host.Loads);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ThePlayLabelHighlightsOnHoverAndStartsANewRunOnRelease()
	{
		Enter("01_Start_scene");
		// The three text meshes are the objects MainMenu works with; the overline and underline
		// stay hidden until the pointer hovers over the play text.
		GameObject[] texts = new[] { "TextPlay", "TextPlayOverline", "TextPlayUnderline" }.Select(n => new GameObject(n, typeof(TextMesh))).ToArray();
		new GameObject("Menu").AddComponent<MainMenu>();
		// The count is set above zero so the test can see that a release resets it.
		SceneManager.totalCansKnocked = 8;
		Host.Frame();
		Assert.False(texts[1].activeSelf);

		Host.Message("TextPlay", "OnMouseEnter");
		Assert.True(texts[1].activeSelf && texts[2].activeSelf);
		Host.Message("TextPlay", "OnMouseUp");
		Host.Frame();
		Assert.Equal(0, SceneManager.totalCansKnocked);
		Assert.Equal(new[] { "GameOver" }, Host.Loads);
	}

	[Fact]
	public void SceneManagerWrapsFromTheLastSceneAndMarksTheLoss()
	{
		Enter("GameOver");
		// From GameOver at the last index, 3, going to the next scene wraps to index 0, which is
		// CDKey.
		SceneManager.GotoNextScene();
		Host.Frame();
		Assert.Equal("CDKey", Application.loadedLevelName);

		SceneManager.gameLost = false;
		// GotoLastScene sets gameLost and loads index 3, and RestartCurrentScene reloads it, so
		// three loads are recorded in order.
		SceneManager.GotoLastScene();
		Host.Frame();
		Assert.True(SceneManager.gameLost);
		Assert.Equal("GameOver", Application.loadedLevelName);

		SceneManager.RestartCurrentScene();
		Host.Frame();
		Assert.Equal(new[] { "CDKey", "GameOver", "GameOver" }, Host.Loads);
	}

	[Fact]
	public void AMenuButtonLoadsItsSceneThroughTheProgressBar()
	{
		Button(SceneDatabase.Scenes.Credits);
		Host.Frame();
		Host.Message("Button", "LoadScene");
		// The button gives its target to ProgressLoadingLevel's progress bar: the first entry of
		// levelList is CreditsScene, which is loaded one frame later.
		Assert.Equal("CreditsScene", ProgressLoadingLevel.progressBar.GetComponent<ProgressLoadingLevel>().levelList[0].name);
		Host.Frame();

		Assert.Equal(new[] { "CreditsScene" }, Host.Loads);
	}

	[Fact]
	public void OnAPhoneTheButtonHopsThroughTheEmptyScene()
	{
		// On Android the button loads EmptyScene first instead of its target.
		Application.platform = RuntimePlatform.Android;
		Button(SceneDatabase.Scenes.Settings);
		Host.Frame();
		Host.Message("Button", "LoadScene");
		Host.Frame();
		Assert.Equal("EmptyScene", Application.loadedLevelName);

		// The loading spinner, kept across loads, spins while the empty scene's load is pending and hides after it.
		Transform icon = new GameObject("LoadingIcon").transform;
		// The LoadingGUI and its icon are both kept across loads, so they survive the Settings
		// load that follows.
		Object.DontDestroyOnLoad(Make<LoadingGUI>("Loading", l => l.LoadingIcon = icon).gameObject);
		Object.DontDestroyOnLoad(icon.gameObject);
		// EmptyScene's LoadSceneAfterEmptyScene then loads Settings, the target the button chose
		// earlier.
		new GameObject("EmptyScene").AddComponent<LoadSceneAfterEmptyScene>();
		Host.Frame();
		Assert.Equal(new[] { "EmptyScene", "Settings" }, Host.Loads);
		Assert.True(icon.gameObject.activeSelf);
		// A rotation other than identity shows the icon turned during that frame.
		Assert.NotEqual(Quaternion.identity, icon.rotation);
		Host.Frame();
		Assert.False(icon.gameObject.activeSelf);
	}

	[Fact]
	public void TheComicsButtonPicksTheStripOfTheChosenPlayer()
	{
		// With the girl saved, Comics loads the first strip for girls.
		PlayerPrefsAll.SetCurrentPlayerPrefab("player&camera&Jumper_girl");
		Button(SceneDatabase.Scenes.Comics);
		Host.Frame();
		Host.Message("Button", "LoadScene");
		Host.Frame();

		Assert.Equal(new[] { "Themepark_comics01_girls" }, Host.Loads);
	}

	[Fact]
	public void TheCurrentSceneButtonReloadsIt()
	{
		Enter("Map_Selection");
		// The CurrentScene target reloads the scene that is already loaded.
		Button(SceneDatabase.Scenes.CurrentScene);
		Host.Frame();
		Host.Message("Button", "LoadScene");
		Host.Frame();
		Assert.Equal(new[] { "Map_Selection" }, Host.Loads);
	}

	[Fact]
	public void AnotherMapCostsATicketAndSavesTheStartPose()
	{
		// Going from Map_Selection to Map2 spends one ticket, so 2 becomes 1. The saved Map2 start
		// pose is copied into the player position and rotation prefs (z 7, y rotation 90), and an
		// analytics event is logged.
		SceneDatabase.CurrentScene = "Map_Selection";
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Tickets, 2);
		PlayerPrefsAll.Map2StartPosition = new Vector3(5, 1, 7);
		PlayerPrefsAll.Map2StartRotation = new Vector3(0, 90, 0);
		Button(SceneDatabase.Scenes.Map2);
		Host.Frame();
		Host.Message("Button", "LoadScene");
		Host.Frame();

		Assert.Equal(new[] { "Map2_main" }, Host.Loads);
		Assert.Equal(1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets));
		Assert.Equal(7f, ProfilePrefs.GetFloat(PlayerPrefsAll.PlayerPosZ));
		Assert.Equal(90f, ProfilePrefs.GetFloat(PlayerPrefsAll.PlayerRotY));
		Assert.Contains("Flurry event: MapSelection-Map 2", Host.Log);
	}

	[Fact]
	public void TheMapYouAreOnOnlyClosesTheSelection()
	{
		// Already on Map1, choosing Map1 loads nothing and keeps both tickets; the map GUI object
		// is set because this path only closes the selection.
		SceneDatabase.CurrentScene = "Map1_main";
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Tickets, 2);
		GUI_Manager.MapGUIGO = new GameObject("MapGUI");
		Button(SceneDatabase.Scenes.Map1);
		Host.Frame();
		Host.Message("Button", "LoadScene");
		Host.Frame();

		Assert.Empty(Host.Loads);
		Assert.Equal(2, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets));
	}

	[Fact]
	public void LoadSceneAndGoToThemeParkLoadWhatTheyAreGiven()
	{
		new GameObject("Loader").AddComponent<LoadScene>();
		Host.Frame();
		// The scene name travels as the message's argument.
		Host.Message("Loader", "Load", "Map3_main");
		Host.Frame();
		new GameObject("Gate").AddComponent<GoToThemePark>().MainSceneName = "ThemePark_main";
		Host.Message("Gate", "GoToThemeParkScene");
		Host.Frame();

		Assert.Equal(new[] { "Map3_main", "ThemePark_main" }, Host.Loads);
	}

	[Fact]
	public void LoadLevelOnMouseLoadsOnItsTriggerOnly()
	{
		// The OnRelease trigger loads on a click; the OnMouseOver trigger does not respond to a
		// click.
		LoadLevelOnMouse onRelease = new GameObject("Play", typeof(BoxCollider)).AddComponent<LoadLevelOnMouse>();
		onRelease.levelName = "Bowling_Menu";
		onRelease.trigger = LoadLevelOnMouse.Trigger.OnRelease;
		LoadLevelOnMouse onHover = new GameObject("Hover", typeof(BoxCollider)).AddComponent<LoadLevelOnMouse>();
		onHover.levelName = "Hangman_Menu";
		onHover.trigger = LoadLevelOnMouse.Trigger.OnMouseOver;
		Host.Frame();
		Host.Click("Hover");
		Host.Frame();
		Assert.Empty(Host.Loads);

		Host.Click("Play");
		Host.Frame();
		Assert.Equal(new[] { "Bowling_Menu" }, Host.Loads);
	}

	[Fact]
	public void TheTeleporterTakesOnlyThePlayer()
	{
		// The teleporter is built inactive, with its target scene, effects and sound set; a ball
		// and a collider tagged Player then enter its trigger.
		GameObject teleporter = new GameObject("Teleporter", typeof(BoxCollider), typeof(AudioSource));
		teleporter.SetActive(false);
		LoadSceneTeleporter t = teleporter.AddComponent<LoadSceneTeleporter>();
		t.TargetScene = "Map2_main";
		t.teleportParticles = new GameObject("Particles");
		t.trails = new GameObject("Trails");
		teleporter.audio.clip = (AudioClip)Host.Placeholder(typeof(AudioClip), "teleport");
		teleporter.SetActive(true);
		Collider ball = new GameObject("Ball", typeof(SphereCollider)).collider;
		Collider player = new GameObject("Player", typeof(CapsuleCollider)) { tag = "Player" }.collider;
		Host.Frame();
		Host.Message("Teleporter", "OnTriggerEnter", ball);
		Host.Frame();
		Assert.Empty(Host.Loads);

		// For the player the sound starts at once, and the load follows one frame later.
		Host.Message("Teleporter", "OnTriggerEnter", player);
		Assert.True(teleporter.audio.isPlaying);
		Host.Frame();
		Assert.Equal(new[] { "Map2_main" }, Host.Loads);
	}

	[Fact]
	public void TheRoundOverScreenShowsTheScoreAndLoadsTheNextLevel()
	{
		// The static score appears in the GUI text, and the button's label is the next level's
		// name, so clicking "Level2" loads that level.
		Score.score = 40;
		new GameObject("Round").AddComponent<NextLevel>().nextLevel = "Level2";
		Host.Frame();
		Assert.Contains(Host.Controls, c => c.text == "Your total score is 40");

		Host.Click("Level2");
		Host.Frame();
		Assert.Equal(new[] { "Level2" }, Host.Loads);
	}
}
