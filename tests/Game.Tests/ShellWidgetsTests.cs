/*
 * Checks the shell's NGUI widgets one by one, each on objects built in the test and run with Host
 * frames. Values go in through component fields, clicks or SendMessage, and come out as positions,
 * label texts, ProfilePrefs keys or Host.Loads. The constructor resets Host and the prefs and
 * fixes the language to English, so each test starts the same.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The shell's widgets: the credits scroll, board and banner messages, grid selection, saved options, buttons with a
// message parameter, and object folds per profile.
public class ShellWidgetsTests
{
	public ShellWidgetsTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		Language.SwitchLanguage(LanguageCode.EN);
	}

	static GameObject Child(string name, GameObject parent, Vector3 position, params System.Type[] components)
	{
		GameObject g = new GameObject(name, components);
		g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		return g;
	}

	[Fact]
	public void TheCreditsScrollDownAndStartAgainAtTheTop()
	{
		GameObject content = new GameObject("Credits");
		Child("Line1", content, Vector3.zero, typeof(UILabel));
		// The two lines, at y 0 and -100, give the scroll its bounds.
		Child("Line2", content, new Vector3(0, -100, 0), typeof(UILabel));
		GameObject view = new GameObject("CreditsCamera", typeof(UIDraggableCamera));
		view.GetComponent<UIDraggableCamera>().rootForBounds = content.transform;
		view.transform.localPosition = new Vector3(3, 0, 0);
		view.AddComponent<CreditScrollUp>().speed = -1000f;
		Host.Frame();
		// The scroll turns off the camera's bounds constraint, so the camera may leave the
		// content's bounds.
		Assert.False(view.GetComponent<UIDraggableCamera>().constrainToBounds);
		Assert.Equal(-20f, view.transform.localPosition.y, 3);

		// One frame took the view down to y -20. Five more at that rate would reach -120, past the
		// lower line at -100, so it restarts at the top and sits at 0.5, while x stays 3.
		Host.Frames(5);
		Assert.Equal(0.5f, view.transform.localPosition.y, 3);
		Assert.Equal(3f, view.transform.localPosition.x);
	}

	[Fact]
	public void CreditsBackGoesToThePreviousScene()
	{
		GUI_Manager.PreviousScene = "01_Start_scene";
		// Back loads whatever GUI_Manager.PreviousScene holds.
		new GameObject("Credits", typeof(UIDraggableCamera)).AddComponent<CreditScrollUp>().SendMessage("Back");
		Host.Frame();

		Assert.Equal(new[] { "01_Start_scene" }, Host.Loads);
	}

	[Fact]
	public void BoardsAndBannersGetTheMessagesOfTheirMap()
	{
		Application.LoadLevel("Map2_main");
		Host.Frame();
		// Each label is built inactive so that all its components are attached before any of them
		// starts.
		UILabel[] labels = new[] { "Board", "Board", "RedBanner" }.Select(tag =>
		{
			GameObject g = new GameObject(tag, typeof(UILabel)) { tag = tag };
			g.SetActive(false);
			g.AddComponent<UILocalize2>().fonts = new UILocalize2.FontsAtlas[0];
			g.AddComponent(tag == "Board" ? typeof(SetBoardMessage) : typeof(SetRedBannerMessage));
			g.SetActive(true);
			return g.GetComponent<UILabel>();
		}).ToArray();
		new GameObject("Boards").AddComponent<BoardMessageManager>();
		Host.Frame();

		// The map's name prefixes every text, and each tag is numbered in turn: Board1 and Board2
		// for the two boards, RedBanner1 for the one banner.
		Assert.Equal(new[] { "Map2Board1", "Map2Board2", "Map2RedBanner1" }, labels.Select(l => l.text));
	}

	// A grid of three items 100 apart, each with its selection receiver.
	static UIGridSelected Grid(bool saveSelected)
	{
		GameObject root = new GameObject("Root");
		GameObject grid = Child("Grid", root, Vector3.zero, typeof(UIGrid));
		// Items sit at x 0, 100 and 200.
		for (int i = 0; i < 3; i++) Child("Item" + i, grid, new Vector3(100 * i, 0, 0), typeof(OnGridItemSelection));
		grid.SetActive(false);
		UIGridSelected selected = grid.AddComponent<UIGridSelected>();
		// The name forms the prefs key, here Levels_selected.
		selected.name = "Levels";
		selected.scrollStrength = 10f;
		selected.forwardOnSelect = new GameObject[0];
		selected.saveSelected = saveSelected;
		grid.SetActive(true);
		return selected;
	}

	[Fact]
	public void TheGridSelectsTheNearestItemAndScrollsToAChosenOne()
	{
		UIGridSelected grid = Grid(false);
		Host.Frame();
		// With the grid at x 0, Item0 is nearest, and the choice is written even though
		// saveSelected is false.
		Assert.Equal("Item0", grid.Selected.name);
		Assert.Equal(0, ProfilePrefs.GetInt("Levels_selected", -1));

		grid.ForceSelected(grid.transform.GetChild(2).gameObject);
		Host.Frames(200);
		Assert.Equal(2, ProfilePrefs.GetInt("Levels_selected"));
		// After scrolling, the grid sits at x -200, which brings Item2 (local x 200) to the
		// origin.
		Assert.Equal(-200f, grid.transform.localPosition.x, 1);
	}

	[Fact]
	public void ASavedGridChoiceIsRestoredAndAFrozenGridKeepsIt()
	{
		ProfilePrefs.SetInt("Levels_selected", 1);
		UIGridSelected grid = Grid(true);
		Host.Frame();
		Assert.Equal("Item1", grid.Selected.name);

		// While freez is set, the Selected setter leaves the choice at Item1.
		grid.freez = true;
		grid.Selected = grid.transform.GetChild(0).gameObject;
		Assert.Equal("Item1", grid.Selected.name);
	}

	[Fact]
	public void ASavedCheckboxIsRestoredWhenItIsEnabledAgain()
	{
		GameObject sound = new GameObject("Sound", typeof(BoxCollider), typeof(UICheckbox), typeof(UISavedOption));
		Host.Frame();
		Host.Click("Sound");
		// The click checks the box, and its state is saved under "NGUI State: " plus the object's
		// name.
		Host.Frame();
		sound.SetActive(false);
		Assert.Equal("true", ProfilePrefs.GetString("NGUI State: Sound"));

		// Unchecked while disabled, the box takes back the saved true when it is enabled again.
		sound.GetComponent<UICheckbox>().isChecked = false;
		sound.SetActive(true);
		Assert.True(sound.GetComponent<UICheckbox>().isChecked);
	}

	[Fact]
	public void AGroupSavesWhichOfItsCheckboxesIsChecked()
	{
		ProfilePrefs.SetString("Quality", "Low");
		GameObject group = new GameObject("Group");
		UICheckbox[] boxes = new[] { "Low", "High" }.Select(n => Child(n, group, Vector3.zero, typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>()).ToArray();
		group.SetActive(false);
		// On a parent, keyName names one key that holds the name of the checked child, so the
		// saved "Low" checks Low.
		group.AddComponent<UISavedOption>().keyName = "Quality";
		group.SetActive(true);
		Assert.True(boxes[0].isChecked);
		Assert.False(boxes[1].isChecked);

		boxes[0].isChecked = false;
		Host.Click("High");
		Host.Frame();
		Assert.Equal("High", ProfilePrefs.GetString("Quality"));
	}

	[Fact]
	public void AButtonSendsItsStringParameterToItsTarget()
	{
		GameObject stage = new GameObject("Stage");
		stage.SetActive(false);
		CharacterStage s = stage.AddComponent<CharacterStage>();
		s.Boy = new GameObject("Boy");
		s.Girl = new GameObject("Girl");
		stage.SetActive(true);
		GameObject gui = new GameObject("CharacterSelectionGUI");
		gui.SetActive(false);
		CharacterSelectionGUI g = gui.AddComponent<CharacterSelectionGUI>();
		// Empty GUI lists, so ChangePlayer has no GUI to switch.
		g.MaleGUI = g.FemaleGUI = new GameObject[0];
		gui.SetActive(true);
		UIButtonMessageParam button = new GameObject("GirlButton", typeof(BoxCollider)).AddComponent<UIButtonMessageParam>();
		button.target = gui;
		button.functionName = "ChangePlayer";
		// ChangePlayer receives the string "Girl", shows the girl and hides the boy.
		button.parameter = "Girl";
		Host.Frame();

		Host.Click("GirlButton");
		Host.Frame();
		Assert.True(s.Girl.activeSelf);
		Assert.False(s.Boy.activeSelf);
	}

	[Fact]
	public void ABoolButtonSendsOnItsTriggerOnlyWhileEnabled()
	{
		GUI_Manager.TreasureGUI = "TreasureGUI";
		// The object the browser switches; it is hidden after the first frame.
		GUI_Manager.TreasureGUIGO = new GameObject("TreasureGUI(Clone)");
		GameObject browser = new GameObject("Browser", typeof(TreasureBrowser));
		ButtonMessageParam button = new GameObject("Open", typeof(BoxCollider)).AddComponent<ButtonMessageParam>();
		button.target = browser;
		button.functionName = "BrowseTreasure";
		button.parameter = true;
		button.trigger = ButtonMessageParam.Trigger.OnRelease;
		Host.Frame();
		Assert.False(GUI_Manager.TreasureGUIGO.activeSelf);

		// A disabled button sends nothing when clicked.
		button.enabled = false;
		Host.Click("Open");
		Host.Frame();
		Assert.False(GUI_Manager.TreasureGUIGO.activeSelf);

		button.enabled = true;
		Host.Click("Open");
		Host.Frame();
		Assert.True(GUI_Manager.TreasureGUIGO.activeSelf);
	}

	[Fact]
	public void AnObjectFoldAppliesTheValuesOfTheChosenProfile()
	{
		string[] profiles = GamePrfileObject.profiles;
		// profiles is static, so it is swapped for two entries and put back in finally for the
		// other tests.
		GamePrfileObject.profiles = new[] { "Boy", "Girl" };
		try
		{
			UILabel label = new GameObject("Title", typeof(UILabel)).GetComponent<UILabel>();
			ObjectFold fold = new ObjectFold { objectId = label };
			// Each enabled property gets one value per profile, all starting from the given
			// default; index 1 is then overridden for the second profile.
			fold.setPropertyEnable("text", "Hello", typeof(string), true);
			fold.setPropertyEnable("color", Color.white, typeof(Color), true);
			fold.strings[1] = "Hi girl";
			fold.colors[1] = Color.red;
			Assert.False(fold.getPropertyEnable("lineWidth", 0, typeof(int)));

			fold.applyProperties(1);
			Assert.Equal("Hi girl", label.text);
			Assert.Equal(Color.red, label.color);

			// With color disabled, applying profile 0 sets only the text, and the label keeps its
			// red.
			fold.setPropertyEnable("color", Color.white, typeof(Color), false);
			fold.applyProperties(0);
			Assert.Equal("Hello", label.text);
			Assert.Equal(Color.red, label.color);
			// The int list still holds two entries, one per profile.
			Assert.Equal(2, fold.ints.Count);
		}
		finally { GamePrfileObject.profiles = profiles; }
	}
}
