/*
 * Assembles a mini-game's menu scene from assets built in code and checks how saved progress in
 * ProfilePrefs becomes stars, locks and loaded levels, plus the instruction screens and the wizard
 * dialogues. Menu builds the GameLevels table and a Menu object holding GameMenuController and
 * GenerateLevels with its three prefabs. Won writes the two keys a won level leaves behind.
 * PlayTinCansLevel makes a full round trip from the menu into a level and back, reusing
 * ShellGuiTests' registry and common controls. The constructor clears ProfilePrefs and the
 * GUI_Manager statics that carry across scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// A mini-game's menu scene: the level buttons with their stars and locks, starting a level with its options,
// the instructions and the dialogues.
public class MapMenuTests
{
	public MapMenuTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		GUI_Manager.PreviousScene = null;
		GUI_Manager.DialogueGUIGO = null;
	}

	static UISprite Sprite(string name, GameObject parent) { return Asset(name, parent).AddComponent<UISprite>(); }

	static GameLevels.Level Level(string scene, string opts) { return new GameLevels.Level { levelName = scene, levelOpts = opts }; }

	static GameObject LevelButton(GameObject button)
	{
		button.AddComponent<BoxCollider>();
		// The button sends LoadLevel when clicked; the Ludo test sends that same message by hand.
		button.AddComponent<UIButtonMessageParam>().functionName = "LoadLevel";
		GameMenuButton look = button.AddComponent<GameMenuButton>();
		look.block = Sprite("Block", button); look.soon = Sprite("Soon", button);
		look.oneStar = Sprite("Star1", button); look.twoStars = Sprite("Star2", button); look.threeStars = Sprite("Star3", button);
		return button;
	}

	// The menu scene: its level table, and the menu object with GenerateLevels and GameMenuController and
	// the prefabs of the level list and its buttons.
	static GameObject Menu(MiniGameScoreHandler.MiniGames game, params GameLevels.Level[] levels)
	{
		Make<GameLevels>("GameLevels", l => { l.AppKey = game; l.levels = levels; });
		GameObject list = Asset("LevelMenu");
		Asset("ButtonTable", list).AddComponent<UITable>();
		Asset("View Camera", list).AddComponent<UIDraggableCamera>();
		GameObject button = LevelButton(Asset("LevelButton"));
		button.AddComponent<UIButtonScale>(); button.AddComponent<UIButtonOffset>(); button.AddComponent<UIDragCamera>();
		Asset("Label", button).AddComponent<UILabel>();
		GameObject onePrefab = Asset("OneLevelMenu");
		LevelButton(Asset("Button1", onePrefab));
		// The controller comes first on the object, so its Start sets the save key before the buttons read it.
		GameObject menu = new GameObject("Menu");
		// The menu stays inactive until the prefab fields are set, so its components start with
		// them in place.
		menu.SetActive(false);
		menu.AddComponent<GameMenuController>();
		GenerateLevels g = menu.AddComponent<GenerateLevels>();
		g.levelMenuPrefab = list; g.buttonPrefab = button; g.oneLevelMenuPrefab = onePrefab;
		menu.SetActive(true);
		return menu;
	}

	static GameMenuButton Button(string name) { return GameObject.Find(name).GetComponent<GameMenuButton>(); }
	/// <summary>
	/// The checks run from three stars down, so the highest active star sprite decides the count.
	/// </summary>
	static int Stars(GameMenuButton b) { return b.threeStars.gameObject.activeSelf ? 3 : b.twoStars.gameObject.activeSelf ? 2 : b.oneStar.gameObject.activeSelf ? 1 : 0; }

	static void Won(string game, int level, int best)
	{
		// Level numbers start at 0, e.g. Basketball_LevelIndex_0_GameOver and
		// Basketball_LevelScore_Max_0.
		ProfilePrefs.SetInt(game + "_LevelIndex_" + level + "_GameOver", 1);
		ProfilePrefs.SetInt(game + "_LevelScore_Max_" + level, best);
	}

	[Fact]
	public void TheMenuShowsStarsOfWonLevelsOpensTheNextAndAButtonStartsItsLevel()
	{
		Won("Basketball", 0, 95);
		Won("Basketball", 1, 65);
		Won("Basketball", 2, 20);
		// The fourth level has a best score but no GameOver key, so it is expected to show no
		// stars.
		ProfilePrefs.SetInt("Basketball_LevelScore_Max_3", 99);
		Menu(MiniGameScoreHandler.MiniGames.Basketball, Level("Basketball_01", "1"), Level("Basketball_02", "2"), Level("Basketball_03", "3"), Level("Basketball_04", "4"), Level("Basketball_05", "5"));
		Host.Frame();

		// A best of 95 shows three stars and 65 shows two. The won third level with 20 shows none
		// but still opens the fourth, while the fifth stays locked.
		Assert.Equal(new[] { 3, 2, 0, 0, 0 }, new[] { "1", "2", "3", "4", "5" }.Select(n => Stars(Button(n))));
		Assert.False(Button("4").block.gameObject.activeSelf);
		Assert.True(Button("5").block.gameObject.activeSelf);
		Assert.Equal("3", GameObject.Find("3").GetComponentInChildren<UILabel>().text);

		// Clicking the locked fifth button loads nothing.
		Host.Click("5");
		Host.Frame();
		Assert.Empty(Host.Loads);
		Host.Click("3");
		Host.Frames(2);
		Assert.Equal(new[] { "Basketball_03" }, Host.Loads);
		// Clicking button 3 is expected to save the zero-based index 2 and the level's options
		// both as text and as the number 3.
		Assert.Equal(2, ProfilePrefs.GetInt("Basketball_LevelIndex"));
		Assert.Equal("3", ProfilePrefs.GetString("Basketball_LevelOpts"));
		Assert.Equal(3, ProfilePrefs.GetInt("Basketball_LevelOptsInt"));
		Assert.Equal("Basketball", CurrentMiniGame.Name);
		Assert.Equal(5, CurrentMiniGame.levels.Count);
	}

	[Fact]
	public void AOneLevelGameUsesItsOwnMenuWhichIsNeverLocked()
	{
		Won("MiniGolf", 0, 61);
		Menu(MiniGameScoreHandler.MiniGames.MiniGolf, Level("MiniGolf_01", "x"));
		Host.Frame();
		GameMenuButton only = Button("Button1");
		Assert.False(only.block.gameObject.activeSelf);
		Assert.Equal(2, Stars(only));
		Host.Click("Button1");
		Host.Frames(2);
		Assert.Equal(new[] { "MiniGolf_01" }, Host.Loads);
		// The options text x is not a number, so the saved integer is 0.
		Assert.Equal(0, ProfilePrefs.GetInt("MiniGolf_LevelOptsInt"));
	}

	[Fact]
	public void LudoKeepsItsSavesUnderItsGameIdAndABadLevelIndexLoadsNothing()
	{
		GameObject menu = Menu(MiniGameScoreHandler.MiniGames.Ludo, Level("3DLudo_01", "2"), Level("3DLudo_02", "4"));
		Host.Frame();
		// The message argument is a zero-based index. With two levels, 2 is out of range and two
		// is not a number, so only 1 loads, and it loads 3DLudo_02. Ludo's saves go under 3DLudo.
		menu.SendMessage("LoadLevel", "2");
		menu.SendMessage("LoadLevel", "two");
		menu.SendMessage("LoadLevel", "1");
		Host.Frame();
		Assert.Equal(1, ProfilePrefs.GetInt("3DLudo_LevelIndex"));
		Assert.Equal(4, ProfilePrefs.GetInt("3DLudo_LevelOptsInt"));
		Assert.Equal(new[] { "3DLudo_02" }, Host.Loads);
	}

	// The dialogue GUI as GUISet makes it from its prefab (registered for GUISet too), with the dialogue data loaded.
	static DialogueGUI Dialogues()
	{
		// The data object provides the dialogue data, and the prefab is registered under the path
		// GUISet loads it from.
		new GameObject("Data").AddComponent<TempDataSetup>();
		GameObject piece = Asset("DialoguePiece");
		DialoguePieceGUI pg = piece.AddComponent<DialoguePieceGUI>();
		pg.DialogueLabel = piece.AddComponent<UILabel>();
		pg.SpeekerImage = pg.PopupBg = piece.AddComponent<UISprite>();
		GameObject prefab = Asset("DialogueGUIPrefab");
		DialogueGUI d = prefab.AddComponent<DialogueGUI>();
		d.DialoguePiecePrefab = d.QuestDialoguePiecePrefab = piece;
		d.DialogueTable = Asset("DialogueTable", prefab).AddComponent<UITable>();
		d.DialogueWindow = new[] { d.DialogueTable.gameObject };
		Host.Prefabs["GUIPrefabs/DialogueGUIPrefab"] = prefab;
		GUI_Manager.DialogueGUIGO = (GameObject)Object.Instantiate(prefab);
		return GUI_Manager.DialogueGUIGO.GetComponent<DialogueGUI>();
	}
	/// <summary>
	/// The texts of all labels under the table are joined with "|", so an empty table gives an
	/// empty string.
	/// </summary>
	static string Said(DialogueGUI gui) { return string.Join("|", gui.DialogueTable.GetComponentsInChildren<UILabel>().Select(l => l.text)); }

	// From TinCans' menu its first level is played to the score given and left with the common controls' Back; the
	// menu loads again.
	static void PlayTinCansLevel(int score, bool won)
	{
		ShellGuiTests.Registry();
		ShellGuiTests.CommonControls();
		Dialogues();
		// The menu is kept as a delegate because it has to be built again after Back returns to
		// the menu scene.
		System.Action menu = () => Menu(MiniGameScoreHandler.MiniGames.TinCans, Level("TinCans_01", "3"), Level("TinCans_02", "3"), Level("TinCans_03", "3"));
		ShellGuiTests.Enter("TinCans_Menu");
		menu();
		Host.Frame();
		Host.Click("1");
		Host.Frames(2);
		ShellGuiTests.Loaded();
		TinCans_Manager.SetScore(score);
		TinCans_Manager.FinishLevel(won);
		Host.Frames(3);
		GUI_Manager.CommonControlsGUIGO.SendMessage("Back");
		Host.Frame();
		ShellGuiTests.Loaded();
		menu();
		Host.Frame();
	}

	[Fact]
	public void ADialogueListWithoutPiecesOpensAnEmptyWindow()
	{
		DialogueGUI gui = Dialogues();
		DialogueManager.GameEntryDialogues = new System.Collections.Generic.List<DialogueList.Dialogue> { new DialogueList.Dialogue() };
		// Setup runs on a worker thread with a 5 s wait, so a Setup that never returns fails the
		// test instead of hanging it.
		System.Threading.Tasks.Task setup = System.Threading.Tasks.Task.Run(() => GUI_Manager.DialogueGUIGO.SendMessage("Setup", DialogueManager.DialogueCategories.GameEntry));
		Assert.True(setup.Wait(5000), "the dialogue setup never returns");
		Assert.True(gui.isShowing);
		Assert.Equal("", Said(gui));
	}

	static string SaidNow() { return Said(GUI_Manager.DialogueGUIGO.GetComponent<DialogueGUI>()); }

	[Fact]
	public void ArrivingFromTheMapTheWizardWelcomesAndTheGamesInstructionsOpen()
	{
		DialogueGUI gui = Dialogues();
		// Coming from Map2Scene is expected to bring up the welcome line, spoken by Wizard_Boy,
		// together with the game's own instructions.
		GUI_Manager.PreviousScene = SceneDatabase.Map2Scene;
		Host.Prefabs["InstructionsPrefab/Basketball_instr"] = Asset("Basketball_instr");
		Menu(MiniGameScoreHandler.MiniGames.Basketball, Level("Basketball_01", "1"), Level("Basketball_02", "2"));
		LoadInstruction help = Make<LoadInstruction>("Help", h =>
		{
			h.parent = new GameObject("Panel"); h.instructionBtn = new GameObject("HelpButton");
			h.closeBtn = new GameObject("CloseButton"); h.nextBtn = new GameObject("NextButton");
		});
		Host.Frame();

		Assert.Equal("Welcome! Pick a level and have fun.", Said(gui));
		Assert.Equal("Wizard_Boy", gui.DialogueTable.GetComponentInChildren<DialoguePieceGUI>().SpeekerImage.spriteName);
		Assert.True(GameObject.Find("Panel/Basketball_instr") != null);
		Assert.False(help.instructionBtn.activeSelf);
		Assert.True(help.closeBtn.activeSelf);
		// Closing removes the instructions and shows the help button again. After 800 frames the
		// dialogue table is hidden.
		help.SendMessage("Close");
		Assert.False(GameObject.Find("Panel/Basketball_instr") != null);
		Assert.True(help.instructionBtn.activeSelf);
		Host.Frames(800);
		Assert.False(gui.DialogueTable.gameObject.activeSelf);
	}

	[Fact]
	public void TheGeneralInstructionsShowOncePerProfileAndNextStepsThroughTheirScreens()
	{
		Host.Prefabs["InstructionsPrefab/Game_instr_1"] = Asset("Game_instr_1");
		Host.Prefabs["InstructionsPrefab/Game_instr_2"] = Asset("Game_instr_2");
		System.Func<LoadInstruction> make = () => Make<LoadInstruction>("Help", h =>
		{
			h.GameInstruction = true;
			h.parent = new GameObject("Panel"); h.instructionBtn = new GameObject("HelpButton");
			h.closeBtn = new GameObject("CloseButton"); h.nextBtn = new GameObject("NextButton");
		});
		LoadInstruction help = make();
		Host.Frame();
		Assert.True(GameObject.Find("Panel/Game_instr_1") != null);
		Assert.True(help.nextBtn.activeSelf);
		// NextGameScreen swaps in the second screen and hides the Next button, because that screen
		// is the last one.
		help.SendMessage("NextGameScreen");
		Host.Frame();
		Assert.True(GameObject.Find("Panel/Game_instr_2") != null);
		Assert.False(GameObject.Find("Panel/Game_instr_1") != null);
		Assert.False(help.nextBtn.activeSelf);

		// After a level load, a new instructions object shows nothing, since these instructions
		// are shown once per profile.
		Application.LoadLevel("Basketball_Menu");
		Host.Frame();
		make();
		Host.Frame();
		Assert.Null(GameObject.Find("Game_instr_1"));
	}

	// A finished level's result reaches the park once: its score and win are saved, the next level opens with the
	// first one's star, and the wizard says how it went.
	[Fact]
	public void AFinishedLevelIsSavedOnceAndItsMenuOpensTheNextLevelAndPraisesIt()
	{
		PlayTinCansLevel(40, true);

		// Skip(1) leaves out the first load of TinCans_Menu made on entering the game.
		Assert.Equal(new[] { "TinCans_01", "TinCans_Menu" }, Host.Loads.Skip(1));
		// The level result is expected to be logged exactly once.
		Assert.Single(Host.Log, line => line.Contains("Flurry event: TinCans "));
		Assert.Equal(40, ProfilePrefs.GetInt("Player_Score"));
		Assert.Equal(40, ProfilePrefs.GetInt("TinCans_Score"));
		Assert.Equal(1, Stars(Button("1")));
		Assert.False(Button("2").block.gameObject.activeSelf);
		Assert.True(Button("3").block.gameObject.activeSelf);
		Assert.Equal("Well played!", SaidNow());
	}

	[Fact]
	public void ALostLevelKeepsTheNextLockedAndTheWizardEncouragesAPoorScore()
	{
		PlayTinCansLevel(MiniGameScoreHandler.OneStarScore - 1, false);

		// A score just under OneStarScore is saved for level 0 but does not count as a win, so
		// level 2 stays locked.
		Assert.Equal(MiniGameScoreHandler.OneStarScore - 1, ProfilePrefs.GetInt("TinCans_LevelScore_0"));
		Assert.True(Button("2").block.gameObject.activeSelf);
		Assert.Equal("Try again, you can do better.", SaidNow());
	}
}
