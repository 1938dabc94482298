/*
 * The tests build a character selection scene by hand, from two PlayerConfig models and a GUI with
 * one widget list per character, then send the messages a button would and check the saved prefs
 * and which objects are active. xUnit makes a new instance for each test, so the constructor's
 * reset and pref wipe run before every test. Tests that need a saved choice store it before
 * calling Scene, so the components find it when they wake. The last test skips the stage and
 * checks CharacterSelection against objects tagged Player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Character selection: the GUI relays Boy/Girl, head cover and dress to CharacterStage, which saves the player prefab
// and hands outfits to the PlayerConfig of the shown model; PlayerConfig saves and applies the choice.
public class ShellCharacterTests
{
	/// <summary>
	/// These are the saved prefab names that ReadCurrentPlayerName is compared with and that
	/// SetCurrentPlayerPrefab is given; the girl's name is the boy's name with a suffix.
	/// </summary>
	const string Girl = "player&camera&Jumper_girl", Boy = "player&camera&Jumper";
	CharacterStage stage;
	CharacterSelectionGUI gui;

	public ShellCharacterTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
	}

	/// <summary>
	/// The model is kept inactive while its PlayerConfig is filled in. Unity runs Awake only when
	/// the object is switched on, so the config sees its renderers and material lists already set.
	/// </summary>
	static PlayerConfig Model(string name, GameObject parent)
	{
		GameObject model = new GameObject(name);
		model.transform.parent = parent.transform;
		model.SetActive(false);
		PlayerConfig config = model.AddComponent<PlayerConfig>();
		config.HeadCoverModel = new GameObject(name + "Head").AddComponent<SkinnedMeshRenderer>();
		config.DressModel = new GameObject(name + "Body").AddComponent<SkinnedMeshRenderer>();
		// The dress renderer gets two slots so that DressMaterialIndex 1 is in range; the tests
		// read the dress from slot 1.
		config.DressModel.materials = new Material[2];
		config.DressMaterialIndex = 1;
		config.HeadCovers = Materials(name + "Cap", 2);
		config.Dresses = Materials(name + "Dress", 3);
		model.SetActive(true);
		return config;
	}

	static Material[] Materials(string name, int count)
	{
		// Each material is named with the base name plus its index, so count 3 with "BoyDress"
		// gives BoyDress0, BoyDress1 and BoyDress2.
		return Enumerable.Range(0, count).Select(i => (Material)Host.Placeholder(typeof(Material), name + i)).ToArray();
	}

	// The character selection scene: the stage with both models, and the GUI with a widget per character.
	void Scene()
	{
		// The stage and the GUI are each built inactive and switched on only after their
		// references are set, so their start-up code finds both models and both widget lists; the
		// final frame runs that code before a test asserts.
		GameObject stageObject = new GameObject("Stage");
		stageObject.SetActive(false);
		stage = stageObject.AddComponent<CharacterStage>();
		stage.Girl = Model("Girl", stageObject).gameObject;
		stage.Boy = Model("Boy", stageObject).gameObject;
		stageObject.SetActive(true);
		GameObject guiObject = new GameObject("CharacterSelectionGUI");
		guiObject.SetActive(false);
		gui = guiObject.AddComponent<CharacterSelectionGUI>();
		// Each list holds a single object, which is why the tests check index 0 only.
		gui.MaleGUI = new[] { new GameObject("BoyButtons") };
		gui.FemaleGUI = new[] { new GameObject("GirlButtons") };
		guiObject.SetActive(true);
		Host.Frame();
	}

	[Fact]
	public void PickingTheGirlSavesHerAndShowsHerWidgets()
	{
		Scene();
		// With nothing saved, the boy is the model shown at start.
		Assert.True(stage.Boy.activeSelf);

		// The argument is the character name, sent the way the GUI's button would send it.
		gui.SendMessage("ChangePlayer", "Girl");

		Assert.Equal(Girl, PlayerPrefsAll.ReadCurrentPlayerName());
		Assert.True(stage.Girl.activeSelf);
		Assert.False(stage.Boy.activeSelf);
		Assert.True(gui.FemaleGUI[0].activeSelf);
		Assert.False(gui.MaleGUI[0].activeSelf);
	}

	[Fact]
	public void TheDressGoesToTheShownModelAndIsSaved()
	{
		Scene();
		PlayerConfig boy = stage.Boy.GetComponent<PlayerConfig>();
		// Before any change, the boy wears the first dress in slot 1.
		Assert.Equal(boy.Dresses[0], boy.DressModel.sharedMaterials[1]);

		// After the step the dress index goes from 0 to 1, the material in slot 1 becomes
		// Dresses[1], and 1 is saved under DressIndex.
		gui.SendMessage("ChangeDress", "1");
		Assert.Equal(boy.Dresses[1], boy.DressModel.sharedMaterials[1]);
		Assert.Equal(1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.DressIndex));

		// Sent with "0", the head cover still ends on HeadCovers[1], in slot 0 of its renderer,
		// and 1 is saved under HeadCoverIndex.
		gui.SendMessage("ChangeHeadCover", "0");
		Assert.Equal(boy.HeadCovers[1], boy.HeadCoverModel.sharedMaterials[0]);
		Assert.Equal(1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.HeadCoverIndex));
	}

	[Fact]
	public void TheOutfitWrapsPastTheLastDress()
	{
		// A saved index of 2 is the last of the three dresses, so the scene opens on Dresses[2];
		// one step forward wraps to (2 + 1) mod 3 = 0, which is both worn and saved.
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.DressIndex, 2);
		Scene();
		PlayerConfig boy = stage.Boy.GetComponent<PlayerConfig>();
		Assert.Equal(boy.Dresses[2], boy.DressModel.sharedMaterials[1]);

		gui.SendMessage("ChangeDress", "1");
		Assert.Equal(boy.Dresses[0], boy.DressModel.sharedMaterials[1]);
		Assert.Equal(0, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.DressIndex));
	}

	[Fact]
	public void ASavedGirlIsShownWhenTheSceneOpens()
	{
		// The girl's prefab name is saved before the scene is built, so the stage starts with
		// currentSelection "Girl" and her widget shown.
		PlayerPrefsAll.SetCurrentPlayerPrefab(Girl);
		Scene();

		Assert.Equal("Girl", stage.currentSelection);
		Assert.False(stage.Boy.activeSelf);
		Assert.True(gui.FemaleGUI[0].activeSelf);
	}

	[Fact]
	public void CharacterSelectionKeepsOnlyTheSavedPlayerInAMap()
	{
		// The two objects are tagged Player and named after the two prefabs. The asserts follow
		// AddComponent with no frame in between, so the inactive one is switched off as
		// CharacterSelection wakes.
		GameObject boy = new GameObject(Boy) { tag = "Player" };
		GameObject girl = new GameObject(Girl) { tag = "Player" };
		PlayerPrefsAll.SetCurrentPlayerPrefab(Girl);
		new GameObject("Selection").AddComponent<CharacterSelection>();

		Assert.False(boy.activeSelf);
		Assert.True(girl.activeSelf);
	}
}
