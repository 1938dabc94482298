/*
 * The tests drive GUI_Manager's static registry through scene loads. Registry fills it, Enter
 * loads a scene name and then adds a GUISet as that scene's own object would, and CommonControls
 * registers the shared controls prefab. Checks read back the instantiated (Clone) objects, the
 * CommonGUI back target, the money pref and the list of loads Host recorded. GUI_Manager,
 * CurrentMiniGame and Time keep their state in statics, so the constructor resets them before each
 * test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The GUI registry: GUISetup fills GUI_Manager, each scene's GUISet instantiates its GUI prefabs from
// Resources/GUIPrefabs and sends them Setup/Close/Minimize; CommonGUI's pause, resume and back; GUI_Manager.Back.
public class ShellGuiTests
{
	public ShellGuiTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		// Statics outlive a test instance: a scene name, score, finished flag or time scale left
		// by an earlier test would change what Back and Pause do here.
		GUI_Manager.CurrentScene = GUI_Manager.PreviousScene = null;
		CurrentMiniGame.score = 0;
		CurrentMiniGame.ScoreFactor = 1f;
		CurrentMiniGame.Finished = false;
		Time.timeScale = 1f;
	}

	// The start scene's registry object, with one prefab name per GUI.
	internal static void Registry()
	{
		GameObject loader = new GameObject("GUILoader");
		// The loader stays inactive until every field is filled, so its start-up code registers
		// the names rather than empty fields.
		loader.SetActive(false);
		GUISetup setup = loader.AddComponent<GUISetup>();
		// Each public field declared on GUISetup is set by reflection to its own name plus
		// "Prefab"; the field that ends up as GUI_Manager.TreasureRewardGUI, for example, holds
		// "TreasureRewardGUIPrefab". These are the names the asserts and the (Clone) lookups
		// expect.
		foreach (System.Reflection.FieldInfo f in typeof(GUISetup).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)) f.SetValue(setup, f.Name + "Prefab");
		loader.SetActive(true);
	}

	// A scene: its name is loaded, then the objects it holds wake.
	internal static void Enter(string scene)
	{
		// The load comes first and a frame lets it happen, so the GUISet wakes in the new scene
		// and sees the right current and previous scene.
		Application.LoadLevel(scene);
		Host.Frame();
		Loaded();
	}

	// A scene as it loads: its GUISet makes its GUIs from the registry.
	internal static void Loaded()
	{
		// A new GUISet is made on each call, and the frame runs its start-up, which instantiates
		// that scene's GUIs.
		new GameObject("GUISet").AddComponent<GUISet>();
		Host.Frame();
	}

	// The common controls prefab: CommonGUI with its pause, resume and home buttons and one pause-menu panel.
	internal static GameObject CommonControls()
	{
		// The key "GUIPrefabs/CommonControlsGUIPrefab" puts the registry's name for the prefab
		// under the Resources folder GUISet loads from.
		GameObject prefab = (GameObject)Host.Placeholder(typeof(GameObject), "CommonControlsGUIPrefab");
		CommonGUI gui = prefab.AddComponent<CommonGUI>();
		GameObject[] parts = new[] { "Pause", "Resume", "Home", "PauseMenu" }.Select(n => (GameObject)Host.Placeholder(typeof(GameObject), n)).ToArray();
		foreach (GameObject part in parts) part.transform.parent = prefab.transform;
		// PauseMenu is an array; with one panel, the pause test checks index 0.
		gui.PauseButton = parts[0]; gui.ResumeButton = parts[1]; gui.HomeButton = parts[2]; gui.PauseMenu = new[] { parts[3] };
		Host.Prefabs["GUIPrefabs/CommonControlsGUIPrefab"] = prefab;
		return prefab;
	}

	[Fact]
	public void GUISetupRegistersEachScenesGUI()
	{
		Registry();

		Assert.Equal("MapGUIPrefab", GUI_Manager.SceneGUI["Map2_main"]);
		Assert.Equal("ComicGUIPrefab", GUI_Manager.SceneGUI["Themepark_comics03_girls"]);
		Assert.Equal("TreasureRewardGUIPrefab", GUI_Manager.TreasureRewardGUI);
		Assert.Equal(GameObject.Find("GUILoader"), GUI_Manager.SceneLoader);
		// Both sides use the same integer division of width by height.
		Assert.Equal(Screen.width / Screen.height, GUI_Manager.ScreenAspectRatio);
	}

	[Fact]
	public void GUISetInstantiatesTheSceneGUIAndTheCommonControls()
	{
		Registry();
		CommonControls();
		Enter("Map_Selection");
		Enter("CharacterSelectionScene");

		// After two entries, the first scene becomes PreviousScene and also the back target of the
		// common controls.
		Assert.Equal("Map_Selection", GUI_Manager.PreviousScene);
		Assert.Equal("CharacterSelectionScene", SceneDatabase.CurrentScene);
		Assert.NotNull(GameObject.Find("CharacterSelectionGUIPrefab(Clone)"));
		Assert.Equal(2100f, GUI_Manager.CommonControlsGUIGO.transform.position.y);
		Assert.Equal("Map_Selection", GUI_Manager.CommonControlsGUIGO.GetComponent<CommonGUI>().BackToScene);
	}

	[Fact]
	public void ComingBackFromShareKeepsTheSceneBeforeIt()
	{
		Registry();
		// With ShareScene current, entering another scene leaves PreviousScene at Map2_main
		// instead of replacing it with ShareScene.
		GUI_Manager.CurrentScene = "ShareScene";
		GUI_Manager.PreviousScene = "Map2_main";
		Enter("LeaderboardScene");

		Assert.Equal("Map2_main", GUI_Manager.PreviousScene);
		Assert.NotNull(GameObject.Find("LeaderboardGUIPrefab(Clone)"));
	}

	[Fact]
	public void AMapSceneGetsTheWholeMapSetWithTwoHidden()
	{
		Registry();
		Enter("Map1_main");

		Assert.NotNull(GUI_Manager.MapGUIGO);
		Assert.NotNull(GUI_Manager.QuestGUIGO);
		Assert.NotNull(GUI_Manager.DialogueGUIGO);
		// Of the map set, the collected-piece and map-selection GUIs start hidden while the store
		// starts shown.
		Assert.False(GUI_Manager.TreasureCollectedPieceGUIGO.activeSelf);
		Assert.False(GUI_Manager.MapSelectionGUIGO.activeSelf);
		Assert.True(GUI_Manager.StoreGUIGO.activeSelf);
	}

	[Fact]
	public void TheMainMenuGetsNoGUI()
	{
		Registry();
		Enter("01_Start_scene");

		// No object named "(Clone)" means nothing was instantiated.
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(GameObject)), o => o.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void BackGoesFromAGamesLevelToItsMenuAndFromTheMenuToItsMap()
	{
		Registry();
		CommonControls();
		Enter("TinCans_Level_02");
		// A game level's back target is its game's menu: TinCans_Level_02 leads to TinCans_Menu.
		Assert.Equal("TinCans_Menu", GUI_Manager.CommonControlsGUIGO.GetComponent<CommonGUI>().BackToScene);

		Enter("Basketball_Menu");
		// Earlier loads are cleared so that only the load made by Back is compared.
		Host.Loads.Clear();
		Host.Message("CommonControlsGUIPrefab(Clone)", "Back");
		Host.Frame();
		Assert.Equal(new[] { "Map2_main" }, Host.Loads);
	}

	[Fact]
	public void PauseStopsTimeAndShowsThePauseMenuResumeUndoesIt()
	{
		Registry();
		CommonControls();
		Enter("FallDown_Menu");
		CommonGUI gui = GUI_Manager.CommonControlsGUIGO.GetComponent<CommonGUI>();
		Assert.True(gui.HomeButton.activeSelf);

		// Pause sets the time scale to 0, raises CurrentMiniGame.Pause, shows the panel and swaps
		// Home for Resume; Resume undoes each of these.
		Host.Message(gui.name, "Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(CurrentMiniGame.Pause);
		Assert.True(gui.PauseMenu[0].activeSelf);
		Assert.True(gui.ResumeButton.activeSelf);
		Assert.False(gui.HomeButton.activeSelf);

		gui.SendMessage("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(CurrentMiniGame.Pause);
		Assert.False(gui.PauseMenu[0].activeSelf);
		Assert.True(gui.HomeButton.activeSelf);
	}

	[Fact]
	public void BackFromAnUnfinishedGameBanksItsScoreOnce()
	{
		Registry();
		CommonControls();
		// The menu is made current so that entering the level turns it into the previous scene,
		// which is where Back goes.
		GUI_Manager.CurrentScene = "TinCans_Menu";
		Enter("TinCans_Level_01");
		Host.Loads.Clear();
		// Back from an unfinished game adds the 30 points to PlayerMoney and marks the game
		// finished; the later GUI_Manager.Back loads the menu again but leaves the money at 30.
		CurrentMiniGame.Score = 30;
		GUI_Manager.CommonControlsGUIGO.SendMessage("Back");
		Host.Frame();
		Assert.Equal(30, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.PlayerMoney));
		Assert.True(CurrentMiniGame.Finished);

		GUI_Manager.Back();
		Host.Frame();
		Assert.Equal(30, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.PlayerMoney));
		Assert.Equal(new[] { "TinCans_Menu", "TinCans_Menu" }, Host.Loads);
	}

	[Fact]
	public void BackFromAMapGoesToTheMapSelection()
	{
		Registry();
		CommonControls();
		Enter("Map3_main");
		// On a map the score is not banked, so PlayerMoney stays at 0.
		CurrentMiniGame.Score = 30;
		Host.Loads.Clear();
		GUI_Manager.CommonControlsGUIGO.SendMessage("Back");
		Host.Frame();

		Assert.Equal(new[] { "Map_Selection" }, Host.Loads);
		Assert.Equal(0, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.PlayerMoney));
	}

	[Fact]
	public void GUIManagerBackOnAPhoneHopsThroughTheEmptyScene()
	{
		// On iPhone, Back loads EmptyScene and keeps the real target in SceneToBeLoaded.
		Application.platform = RuntimePlatform.IPhonePlayer;
		GUI_Manager.PreviousScene = "Map2_main";
		GUI_Manager.Back();
		Host.Frame();

		Assert.Equal(new[] { "EmptyScene" }, Host.Loads);
		Assert.Equal("Map2_main", GUI_Manager.SceneToBeLoaded);
	}
}
