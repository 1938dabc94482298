/*
 * Builds a map scene by hand with MapScene and checks what the player earns there: coins, chests,
 * buried treasure, bonuses, treasure pieces, store purchases and quests. Progress lives in
 * ProfilePrefs and in static managers such as RewardGeneratorsManager and QuestManager, so the
 * constructor clears them before each test. Components are made inactive through Make, wired, then
 * activated, so they start with their fields set. A test then fires triggers, clicks or messages
 * through Host, runs frames, and asserts saved counts, label texts and which objects are active.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// Coins and money, treasure chests, buried treasure, bonuses, treasure pieces, the store and quests, in a map
// scene with the GUIs GUISet makes there.
public class MapProgressTests
{
	MapGUI map;
	GameObject player;
	cameraMan cam;

	public MapProgressTests()
	{
		Host.Reset();
		// A fresh profile, opened as a profile switch does: quests and treasure pieces start again from it.
		ProfilePrefs.DeleteAll();
		ProfilePrefs.Save();
		ProfilePrefs.Open(0);
		// Article managers of earlier tests stay subscribed to the profile's save and write their taken ids.
		ProfilePrefs.DeleteKey("VCityPediaArticleManager_taken_ids");
		// RewardGeneratorsManager is static; its reset and the two cleared currents keep one test
		// from reaching a chest or treasure of another.
		RewardGeneratorsManager.Reset();
		RewardGeneratorsManager.CurrentTreasureChest = null;
		RewardGeneratorsManager.CurrentBurriedTreasure = null;
	}

	/// <summary>
	/// Makes a component on an inactive object, lets link wire its fields, then activates it. Unity
	/// runs Awake and OnEnable only on activation, so they see the wiring. The parent is set first,
	/// so the component starts already under it.
	/// </summary>
	static T Make<T>(string name, System.Action<T> link, Transform parent = null) where T : Component
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		if (parent != null) g.transform.parent = parent;
		T c = g.AddComponent<T>();
		link(c);
		g.SetActive(true);
		return c;
	}
	/// <summary>
	/// A child part with nothing to wire.
	/// </summary>
	static T Part<T>(string name, Transform parent) where T : Component { return Make<T>(name, c => { }, parent); }

	// The map scene: the data set-up, the player rig, and the map, store, reward, piece, quest, effects and
	// dialogue GUIs as GUISet makes them and sends them Setup, Close and Minimize.
	void MapScene()
	{
		// A frame is run after the load, before any of the map's objects are made.
		Application.LoadLevel(SceneDatabase.Map1Scene);
		Host.Frame();
		// Both scene records say Map1Scene; the quest test checks that Play quests come from games
		// mapped to this scene.
		GUI_Manager.CurrentScene = SceneDatabase.CurrentScene = SceneDatabase.Map1Scene;
		new GameObject("Data").AddComponent<TempDataSetup>();
		new GameObject("MoveStick").AddComponent<JoyStick>();
		new GameObject("Feet").AddComponent<jumpLocater>();
		// cam is the camera the chest test watches move toward the chest.
		cam = new GameObject("TP_Cam").AddComponent<cameraMan>();
		player = new GameObject("Player");
		player.tag = "Player";
		// The CharacterController is the player's collider, which tests pass to OnTriggerEnter and
		// OnTriggerExit.
		player.AddComponent<CharacterController>();
		player.AddComponent<AnimationStateMachine>();
		player.AddComponent<playerControlScript>();

		// StoreGUI with its item and price labels; the Close sent below hides it until BuyInStore
		// opens it.
		GUI_Manager.StoreGUIGO = Make<StoreGUI>("StoreGUI", s => { s.ItemLabel = Part<UILabel>("Item", s.transform); s.PriceLabel = Part<UILabel>("Price", s.transform); }).gameObject;
		map = Make<MapGUI>("MapGUI", m =>
		{
			// The label names are split in the order the next line assigns them, so both lines
			// must change together.
			UILabel[] l = "Money XP Keys Flags FootPrints Tickets Treasure NoteBook".Split(' ').Select(n => Part<UILabel>(n, m.transform)).ToArray();
			m.MoneyLabel = l[0]; m.XPLabel = l[1]; m.KeysLabel = l[2]; m.FlagsLabel = l[3]; m.FootPrintsLabel = l[4]; m.TicketsLabel = l[5]; m.TreasureLabel = l[6]; m.NoteBookLabel = l[7];
			m.TreasureChest_OpenButton = new GameObject("OpenChestButton");
			// The Find button gets a collider and a UIButtonMessage aimed at the map's
			// FindBuriedTreasureBtnCmd, so Host.Click("FindTreasureButton") reaches the map as a
			// tap would.
			m.BuriedTreasure_FindButton = new GameObject("FindTreasureButton", typeof(BoxCollider));
			UIButtonMessage find = m.BuriedTreasure_FindButton.AddComponent<UIButtonMessage>();
			find.target = m.gameObject; find.functionName = "FindBuriedTreasureBtnCmd";
			m.TeleportersButton = new GameObject("TeleportersButton");
			m.Map1Teleporters = new GameObject("Map1Teleporters");
			m.TeleportersWindow = new GameObject[0];
			// One Yola button, which the Yola test expects hidden until the player stands in the
			// stage.
			m.YolaControls = new[] { new GameObject("YolaButton") };
		});
		GUI_Manager.MapGUIGO = map.gameObject;
		map.SendMessage("Setup");
		GUI_Manager.StoreGUIGO.SendMessage("Close");

		// A reward row prefab with an icon and a label; the chest test finds tc_money among the
		// icons of the rows made from it.
		GameObject row = Asset("RewardRow");
		Asset("Icon", row).AddComponent<UISprite>();
		Asset("Label", row).AddComponent<UILabel>();
		GUI_Manager.TreasureRewardGUIGO = Make<TreasureRewardGUI>("TreasureRewardGUI", r => { r.TreasureRewardPrefab = row; r.RewardTable = Part<UITable>("Table", r.transform); }).gameObject;
		GUI_Manager.TreasureCollectedPieceGUIGO = Make<TreasurePieceCollectedGUI>("PieceGUI", p => { p.ItemImageSprite = Part<UISprite>("Image", p.transform); p.NameLabel = Part<UILabel>("Name", p.transform); }).gameObject;
		// The piece GUI starts hidden; the piece test expects a collected piece to show it.
		GUI_Manager.TreasureCollectedPieceGUIGO.SetActiveRecursively(false);

		// The quest row prefab; the tests read its instruction, remark and timer labels.
		GameObject questRow = Asset("QuestRow");
		questRow.AddComponent<UIDragCamera>();
		QuestButton qb = questRow.AddComponent<QuestButton>();
		qb.InstructionsLabel = Asset("Instructions", questRow).AddComponent<UILabel>();
		qb.RemarksLabel = Asset("Remarks", questRow).AddComponent<UILabel>();
		qb.timerLabel = Asset("Timer", questRow).AddComponent<UILabel>();
		qb.HintSprite = Asset("Hint", questRow).AddComponent<UISprite>();
		GameObject timerRow = Asset("TimerRow");
		QuestTimerButton tb = timerRow.AddComponent<QuestTimerButton>();
		tb.Icon = Asset("Icon", timerRow).AddComponent<UISprite>();
		tb.timerLabel = Asset("Timer", timerRow).AddComponent<UILabel>();
		GUI_Manager.QuestGUIGO = Make<QuestGUI>("QuestGUI", q =>
		{
			q.QuestButtonPrefab = questRow;
			q.Active_Table = Part<UITable>("ActiveTable", q.transform);
			q.Complete_Table = Part<UITable>("CompleteTable", q.transform);
			q.Active_draggableCam = Part<UIDraggableCamera>("ActiveCam", q.transform);
			q.Complete_draggableCam = Part<UIDraggableCamera>("CompleteCam", q.transform);
			// The timer panel sits under the quest GUI, and its Rows table holds the rows made
			// from timerRow that the quest tests count and read.
			q.QuestTimerPanel = Make<QuestTimer>("QuestTimerPanel", t => { t.Panel = Part<UITable>("Rows", t.transform); t.QuestTimerButton = timerRow; }, q.transform).gameObject;
			GameObject window = new GameObject("QuestWindow");
			window.transform.parent = q.transform;
			Part<UIDragCamera>("ScrollArea", window.transform);
			q.QuestWindow = new[] { window };
			Part<UISlicedSprite>("ActiveQuestsButton", q.transform);
			Part<UISlicedSprite>("CompleteQuestsButton", q.transform);
			// One empty array serves all four window lists.
			q.ActiveQuestsWindow = q.CompleteQuestsWindow = q.CompleteQuestPopUp = q.NewQuestNotification = new GameObject[0];
			q.WizardSprite = Part<UISprite>("Wizard", q.transform);
		}).gameObject;
		// The quest and dialogue GUIs start minimized.
		GUI_Manager.QuestGUIGO.SendMessage("Minimize");
		GUI_Manager.Effects_GUIGO = Make<EffectsGUI>("EffectsGUI", e => e.CoinEffect = new GameObject("CoinEffect")).gameObject;
		GUI_Manager.Effects_GUIGO.SendMessage("Setup");

		GameObject piece = Asset("DialoguePiece");
		DialoguePieceGUI pg = piece.AddComponent<DialoguePieceGUI>();
		pg.DialogueLabel = piece.AddComponent<UILabel>();
		pg.SpeekerImage = pg.PopupBg = piece.AddComponent<UISprite>();
		GUI_Manager.DialogueGUIGO = Make<DialogueGUI>("DialogueGUI", d =>
		{
			// One piece prefab serves plain and quest dialogue; Dialogue() reads the labels of the
			// pieces made from it.
			d.DialoguePiecePrefab = d.QuestDialoguePiecePrefab = piece;
			d.DialogueTable = Part<UITable>("DialogueTable", d.transform);
			d.DialogueWindow = new[] { d.DialogueTable.gameObject };
		}).gameObject;
		GUI_Manager.DialogueGUIGO.SendMessage("Minimize");
		Host.Frame();
	}

	/// <summary>
	/// Returns the text of every label under the dialogue GUI, so a test can look for one line
	/// among them.
	/// </summary>
	string[] Dialogue() { return GUI_Manager.DialogueGUIGO.GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray(); }

	// ---- coins and money

	[Fact]
	public void AScoreCoinAddsItsValueToThePlayerScoreAndTheLabelShowsIt()
	{
		MapScene();
		// Make hands the label to PlayerScoreLabel before it starts.
		UILabel score = Make<PlayerScoreLabel>("ScoreLabel", s => s.ScoreLabel = Part<UILabel>("Label", s.transform)).ScoreLabel;
		// A high-valued coin; one pickup must put the score between 500 and 998.
		Make<money>("Coin", c => { c.blob = new GameObject("Blob").transform; c.Value = money.Values.high; });
		Host.Frame();
		Host.Message("Coin", "OnTriggerEnter", player.collider);
		Host.Frame();

		// Find returns null because the coin is gone or inactive after the pickup.
		Assert.Null(GameObject.Find("Coin"));
		Assert.InRange(ProfilePrefs.GetInt("Player_Score"), 500, 998);
		Assert.Equal(ProfilePrefs.GetInt("Player_Score").ToString(), score.text);
	}

	[Fact]
	public void ACashCoinAddsMoneyAndEveryThirtiethExperienceShowsItAndComesBackAfterAMinute()
	{
		MapScene();
		// 29 in money: the cash coin takes it to 30, and the XP label then shows 1.
		PlayerPrefsAll.SaveItemsInPrefs("PlayerMoney", 29);
		// The cash coin has an Animation, a collider and a renderer; the pickup turns the last two
		// off and later back on.
		Make<money2>("Cash", c => { c.gameObject.AddComponent<Animation>(); c.gameObject.AddComponent<BoxCollider>(); c.gameObject.AddComponent<MeshRenderer>(); });
		Host.Frame();
		Host.Message("Cash", "OnTriggerEnter", player.collider);
		// The coin effect is on straight after the trigger, before any frame runs.
		Assert.True(GUI_Manager.Effects_GUIGO.GetComponent<EffectsGUI>().CoinEffect.activeSelf);
		Host.Frame();

		Assert.Equal(30, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
		Assert.Equal("30", map.MoneyLabel.text);
		Assert.Equal("1", map.XPLabel.text);
		Assert.False(GameObject.Find("Cash").collider.enabled);
		Assert.False(GameObject.Find("Cash").renderer.enabled);
		// 3010 frames cover the minute after which the coin takes pickups again.
		Host.Frames(3010);
		Assert.True(GameObject.Find("Cash").collider.enabled);
	}

	// ---- chests, buried treasure and bonuses

	TreasureChest Chest()
	{
		// A chest with an animated model and one MoneyBag under CollectedItems; opening it clones
		// the bag, and the clone is gone 110 frames later.
		return Make<TreasureChest>("Chest", c =>
		{
			c.Model = new GameObject("ChestModel");
			c.Model.AddComponent<Animation>();
			c.Model.transform.parent = c.transform;
			c.CollectedItems = new GameObject("Items");
			c.CollectedItems.transform.parent = c.transform;
			new GameObject("MoneyBag").transform.parent = c.CollectedItems.transform;
			c.flyTime = 1f;
		});
	}

	[Fact]
	public void AChestOpenedWithAKeyPaysRewardsShowsThemAndTheCameraLooksAtIt()
	{
		MapScene();
		TreasureChest chest = Chest();
		chest.transform.position = new Vector3(10, 0, 10);
		// Two keys: opening uses one, and the reward may hand one back.
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Keys, 2);
		Host.Frames(10);
		// Entering the chest's trigger shows the open button. 100 frames bring the camera within
		// 0.5 of (12, 2.5, 10), the chest at (10, 0, 10) plus (2, 2.5, 0).
		Host.Message("Chest", "OnTriggerEnter", player.collider);
		Assert.True(map.TreasureChest_OpenButton.activeSelf);
		Host.Frames(100);
		Assert.True((cam.transform.position - new Vector3(12, 2.5f, 10)).magnitude < 0.5f);

		map.SendMessage("OpenTreasureChestBtnCmd");
		// The reward text is the last logged line that starts with "Money:". Its first line is the
		// money paid from zero, and a line "keys:1" means a key came back, which leaves 2 keys
		// instead of 1.
		string reward = Host.Log.Last(l => l.StartsWith("Money:"));
		Assert.Equal(reward.Contains("keys:1") ? 2 : 1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys));
		Assert.Equal(reward.Split('\n')[0], "Money:" + PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
		// An opened chest is inactive and plays "Take 001"; 110 frames later the reward GUI shows
		// and the money label matches the saved money.
		Assert.False(chest.Active);
		Assert.True(chest.Model.animation.IsPlaying("Take 001"));
		Assert.NotNull(GameObject.Find("MoneyBag(Clone)"));
		Host.Frames(110);
		Assert.True(GUI_Manager.TreasureRewardGUIGO.activeSelf);
		Assert.Contains("tc_money", GUI_Manager.TreasureRewardGUIGO.GetComponentsInChildren<UISprite>().Select(s => s.spriteName));
		Assert.Null(GameObject.Find("MoneyBag(Clone)"));
		Assert.Equal(PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney").ToString(), map.MoneyLabel.text);

		// Leaving the trigger hides the button and clears the camera's place; 300 frames later the
		// chest is active again.
		Host.Message("Chest", "OnTriggerExit", player.collider);
		Assert.False(map.TreasureChest_OpenButton.activeSelf);
		Assert.Null(cam.cameraPlaces.place);
		Host.Frames(300);
		Assert.True(chest.Active);
	}

	// Every buried treasure of the map counts: a flag finds one of them, and after it is dug up the Find button finds the other.
	[Fact]
	public void AFlagFindsOneOfTheBuriedTreasuresAndDiggingItUpPaysRewards()
	{
		MapScene();
		// Two treasures at x -20 and 20, each with a flag, a found model, a dig point and items;
		// the manager lists them in the order they were made.
		BuriedTreasure[] treasures = new[] { -20, 20 }.Select(x => Make<BuriedTreasure>("Buried" + x, b =>
		{
			b.FlagModel = new GameObject("Flag" + x);
			b.FoundTreasureModel = new GameObject("Found" + x);
			b.FoundTreasureModel.AddComponent<Animation>();
			b.DigUpPoint = new GameObject("DigUpPoint" + x).transform;
			b.DigUpPoint.position = new Vector3(x, 0, 5);
			b.CollectedItems = new GameObject("Items" + x);
		})).ToArray();
		Assert.Equal(treasures, RewardGeneratorsManager.BuriedTreasures);
		// Two flags: each Find uses one.
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Flags, 2);
		Host.Frames(60);

		// Clicking Find spends a flag, makes one treasure CurrentBurriedTreasure, shows its flag
		// and brings the player within 1 of its dig point.
		Host.Click("FindTreasureButton");
		Host.Frame();
		BuriedTreasure buried = RewardGeneratorsManager.CurrentBurriedTreasure;
		Assert.Equal(1, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags));
		Assert.True(Vector3.Distance(buried.DigUpPoint.position, player.transform.position) < 1);
		Assert.True(buried.FlagModel.activeSelf);

		// Entering that treasure's trigger digs it up. After 110 frames the found model replaces
		// the flag, 5 to 27 money is paid, and the treasure leaves ActiveBuriedTreasures.
		Host.Message(buried.name, "OnTriggerEnter", player.collider);
		Host.Frames(110);
		Assert.True(buried.FoundTreasureModel.activeSelf);
		Assert.False(buried.FlagModel.activeSelf);
		Assert.InRange(PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"), 5, 27);
		Assert.Equal(treasures.Where(t => t != buried), RewardGeneratorsManager.ActiveBuriedTreasures);

		// With the first one dug up, the second Find can only pick the other treasure.
		Host.Click("FindTreasureButton");
		Host.Frame();
		BuriedTreasure other = RewardGeneratorsManager.CurrentBurriedTreasure;
		Assert.Equal(treasures.Single(t => t != buried), other);
		Host.Message(other.name, "OnTriggerEnter", player.collider);
		Host.Frames(110);
		Assert.True(other.FoundTreasureModel.activeSelf);
		// 600 frames later the first treasure is active again.
		Host.Frames(600);
		Assert.Contains(buried, RewardGeneratorsManager.ActiveBuriedTreasures);
	}

	[Fact]
	public void WithoutAKeyNoChestOpensAndWithoutAFlagNoTreasureIsFoundOrDug()
	{
		// With no keys and no flags, every command and trigger below must leave the money at 0,
		// the chest active and the flag hidden.
		MapScene();
		Make<BuriedTreasure>("Buried", b => { b.FlagModel = new GameObject("Flag"); b.FoundTreasureModel = new GameObject("Found"); b.CollectedItems = new GameObject("Items"); });
		Chest();
		Host.Frames(60);
		Host.Message("Chest", "OnTriggerEnter", player.collider);
		map.SendMessage("OpenTreasureChestBtnCmd");
		map.SendMessage("FindBuriedTreasureBtnCmd");
		Host.Message("Buried", "OnTriggerEnter", player.collider);
		Host.Frames(110);
		Assert.Equal(0, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
		Assert.True(RewardGeneratorsManager.CurrentTreasureChest.Active);
		// GameObject.Find skips inactive objects, so this checks that the flag model was never
		// shown.
		Assert.False(GameObject.Find("Flag") != null);
	}

	[Fact]
	public void AFreeBonusPaysWhenThePlayerComesCloseAndRespawns()
	{
		MapScene();
		// Far from the player, the bonus pays nothing in 400 frames.
		FreeBonus bonus = Make<FreeBonus>("Bonus", b => { b.Model = new GameObject("BonusModel"); b.Model.transform.parent = b.transform; });
		bonus.transform.position = new Vector3(10f, 5f, 0f);
		Host.Frames(400);
		Assert.Equal(0, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));

		// At x 0.3 one frame pays 5 to 27; moved away again, its model is shown after 400 frames.
		bonus.transform.position = new Vector3(0.3f, 5f, 0f);
		Host.Frame();
		Assert.InRange(PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"), 5, 27);
		bonus.transform.position = new Vector3(10f, 5f, 0f);
		Host.Frames(400);
		Assert.True(bonus.Model.activeSelf);
	}

	// ---- reward rolls, pieces, the browser and the store

	[Fact]
	public void ARewardRollPaysCashAndOnlyToolsThePlayerHasFewerThanTenOf()
	{
		MapScene();
		// With ten keys, no roll adds "keys:1" and the count stays 10. Each of the 30 rolls of
		// GenerateRewards(1) pays 5 to 27, added to the money held before it.
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Keys, 10);
		for (int i = 0; i < 30; i++)
		{
			int before = PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney");
			string[] lines = RewardGeneratorsManager.GenerateRewards(1).Split('\n');
			int cash = int.Parse(lines[0].Substring("Money:".Length));
			Assert.InRange(cash, 5, 27);
			Assert.Equal(before + cash, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
			Assert.DoesNotContain("keys:1", lines);
		}
		Assert.Equal(10, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys));
	}

	[Fact]
	public void ACollectedTreasurePieceIsSavedShownAndTickedInTheBrowser()
	{
		MapScene();
		// CollectRandomPiece returns the piece's name, saved as 1 under that name; the treasure
		// label counts one piece.
		string name = TreasureManager.CollectRandomPiece();
		Treasure.Piece piece = TreasureManager.PieceNames[name];
		Host.Frame();

		Assert.Equal(1, ProfilePrefs.GetInt(name));
		Assert.Equal("1", map.TreasureLabel.text);
		Assert.True(GUI_Manager.TreasureCollectedPieceGUIGO.activeSelf);
		Assert.Equal(piece.LocalizedName[0], GUI_Manager.TreasureCollectedPieceGUIGO.GetComponent<TreasurePieceCollectedGUI>().NameLabel.text);
		Assert.Contains("You found a treasure piece!", Dialogue());
		// Asking for the same piece again gives "N/A".
		Assert.Equal("N/A", TreasureManager.CollectThisPiece(piece));

		// A page button prefab with image, tick, lock and highlight; the buttons made from it are
		// looked up by piece in TreasureManager.PieceButtons.
		GameObject button = Asset("PageButton");
		button.AddComponent<UIDragCamera>();
		TreasurePageButton pb = button.AddComponent<TreasurePageButton>();
		pb.Image = Asset("Image", button).AddComponent<UISprite>();
		pb.Tick = Asset("Tick", button); pb.Lock = Asset("Lock", button); pb.CurrentItemHighlight = Asset("Highlight", button);
		TreasureBrowser browser = null;
		GUI_Manager.TreasureGUI = "TreasureGUI";
		GUI_Manager.TreasureGUIGO = Make<TreasureSetup>("TreasureGUI", s =>
		{
			s.TreasureButtonPrefab = button;
			s.PageListPanel = Part<UITable>("Pages", s.transform);
			browser = s.gameObject.AddComponent<TreasureBrowser>();
			browser.NameLabel = Part<UILabel>("Name", s.transform); browser.DescLabel = Part<UILabel>("Desc", s.transform);
			browser.ItemImageSprite = Part<UISprite>("Image", s.transform); browser.Tick = new GameObject("BrowserTick");
			browser.Tick.transform.parent = s.transform;
		}).gameObject;
		Host.Frame();
		// Opening the browser makes three piece buttons, shows the first piece's description and
		// stops the player's control. Only the collected piece is ticked, the others are locked,
		// and GoToPage on it shows its name and ticks the browser.
		map.SendMessage("OpenTreasureGUI");

		Assert.Equal(3, TreasureManager.PieceButtons.Count);
		Assert.Equal(TreasureManager.PiecesAll[0].LocalizedDescription[0], browser.DescLabel.text);
		Assert.False(player.GetComponent<playerControlScript>().enabled);
		TreasurePageButton collected = TreasureManager.PieceButtons[piece];
		Assert.True(collected.Tick.activeSelf);
		collected.SendMessage("GoToPage");
		Assert.Equal(piece.LocalizedName[0], browser.NameLabel.text);
		Assert.True(browser.Tick.activeSelf);
		Assert.True(TreasureManager.PieceButtons.Values.Where(b => b != collected).All(b => b.Lock.activeSelf && !b.Tick.activeSelf));
	}

	[Fact]
	public void TheStoreSellsAToolForItsPriceAndRefusesWhenTheMoneyWouldRunOut()
	{
		MapScene();
		// 500 money: a key costs 100, so 400 remain, the keys label shows 1 and the store closes.
		PlayerPrefsAll.SaveItemsInPrefs("PlayerMoney", 500);
		map.SendMessage("BuyInStore", PlayerPrefsAll.Keys);
		StoreGUI store = GUI_Manager.StoreGUIGO.GetComponent<StoreGUI>();
		Assert.True(GUI_Manager.StoreGUIGO.activeSelf);
		Assert.Equal("100", store.PriceLabel.text);

		store.SendMessage("Buy");
		Assert.Equal(400, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
		Assert.Equal("1", map.KeysLabel.text);
		Assert.False(GUI_Manager.StoreGUIGO.activeSelf);

		// The ticket store opens before the money is set to 400, so the refusal is decided at Buy:
		// nothing is taken, no ticket is added and the store stays open.
		map.SendMessage("BuyInStore", PlayerPrefsAll.Tickets);
		PlayerPrefsAll.SaveItemsInPrefs("PlayerMoney", 400);
		store.SendMessage("Buy");
		Assert.Equal(400, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
		Assert.Equal(0, PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets));
		Assert.True(GUI_Manager.StoreGUIGO.activeSelf);
	}

	[Fact]
	public void FootprintsOpenTheTeleportersOfThisMapAndATicketTheMapSelection()
	{
		MapScene();
		// The map selection GUI starts hidden; without footprints or tickets, neither command
		// opens anything.
		GUI_Manager.MapSelectionGUIGO = new GameObject("MapSelectionGUI");
		GUI_Manager.MapSelectionGUIGO.SetActive(false);
		map.SendMessage("EnableTeleporters");
		map.SendMessage("EnableMapSelection");
		Assert.False(map.Map1Teleporters.activeSelf);
		Assert.False(GUI_Manager.MapSelectionGUIGO.activeSelf);

		// With one footprint and one ticket, Map1's teleporters and their button appear. The map
		// selection opens and stops the player's control.
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.FootPrints, 1);
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Tickets, 1);
		map.SendMessage("EnableTeleporters");
		Assert.True(map.Map1Teleporters.activeSelf && map.TeleportersButton.activeSelf);
		map.SendMessage("EnableMapSelection");
		Assert.True(GUI_Manager.MapSelectionGUIGO.activeSelf);
		Assert.False(player.GetComponent<playerControlScript>().enabled);
		map.SendMessage("DisableTeleporters");
		Assert.False(map.Map1Teleporters.activeSelf);
	}

	[Fact]
	public void TheYolaStageShowsItsControlsWhileThePlayerStandsInIt()
	{
		MapScene();
		// The stage's trigger shows the Yola button while the player is inside and hides it on
		// exit.
		new GameObject("YolaStage").AddComponent<Yola_Trigger>();
		Assert.False(map.YolaControls[0].activeSelf);
		Host.Message("YolaStage", "OnTriggerEnter", player.collider);
		Assert.True(map.YolaControls[0].activeSelf);
		Host.Message("YolaStage", "OnTriggerExit", player.collider);
		Assert.False(map.YolaControls[0].activeSelf);
	}

	// ---- quests

	QuestGenerator Quests(int max, float interval)
	{
		// The watcher is made before the generator, whose slot count and interval Make sets before
		// it starts.
		new GameObject("QuestWatcher").AddComponent<QuestWatcher>();
		return Make<QuestGenerator>("QuestGenerator", q => { q.MaxQuestCount = max; q.timeInterval = interval; });
	}

	[Fact]
	public void InstructionQuestsComeFirstAndUsingAKeyFinishesOneWithXpAndMoney()
	{
		MapScene();
		// Two slots and a long interval: the first two instruction quests, KeyButton and
		// FlagButton, fill them.
		Quests(2, 100f);
		Host.Frames(3);
		Assert.Equal(new[] { "KeyButton", "FlagButton" }, QuestManager.ActiveQuests.Select(q => q.ID));

		map.SendMessage("OpenQuestGUI");
		Assert.False(player.GetComponent<playerControlScript>().enabled);
		Assert.Contains("Use a key on a treasure chest.", GUI_Manager.QuestGUIGO.GetComponentsInChildren<QuestButton>().Select(b => b.InstructionsLabel.text));

		// Using one key completes KeyButton, saved under keybutton_Completed; from zero XP and
		// money, both then equal the quest rewards.
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Keys, 1);
		PlayerInventory.UseKey();
		Host.Frame();
		Assert.Equal("KeyButton", QuestManager.QuestsCompleted.Single().ID);
		Assert.Equal(1, ProfilePrefs.GetInt("keybutton_Completed"));
		Assert.Equal(Economy.XP_QUEST_COMPLETE, PlayerPrefsAll.ReadItemsInPrefs("XP"));
		Assert.Equal(Economy.MONEY_QUEST_COMPLETE, PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney"));
		Assert.Contains("Quest complete, here is your reward.", Dialogue());
		Assert.Single(GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().Complete_Table.GetComponentsInChildren<QuestButton>());
		// A frame later the freed slot takes the next instruction quest, FootPrintButton, after
		// FlagButton.
		Host.Frame();
		Assert.Equal("FootPrintButton", QuestManager.ActiveQuests[1].ID);
	}

	[Fact]
	public void AnInstructionQuestDoneInAnEarlierSessionGoesStraightToCompleted()
	{
		// Saved before the scene starts, this completion sends KeyButton straight to the completed
		// list, leaving the one slot to FlagButton.
		ProfilePrefs.SetInt("keybutton_Completed", 1);
		MapScene();
		Quests(1, 100f);
		Host.Frames(2);
		Assert.Equal("KeyButton", QuestManager.QuestsCompleted.Single().ID);
		Assert.Equal("FlagButton", QuestManager.ActiveQuests.Single().ID);
	}

	[Fact]
	public void AfterTheInstructionsTimedQuestsComeFromTheGamesOfThisMapOrTheArticles()
	{
		MapScene();
		// With no instruction quests left, four slots and an interval of 0.1, 200 frames fill all
		// four with different quests.
		QuestManager.InstructionQuestsLeft.Clear();
		// TinCans level index 0 is marked won, so its Play quest asks for PlayLevel 2; every other
		// game asks for 1. PlayLevel counts from 1, the saved level index from 0.
		ProfilePrefs.SetInt("TinCans_LevelIndex_0_GameOver", 1);
		Quests(4, 0.1f);
		Host.Frames(200);

		Assert.Equal(4, QuestManager.ActiveQuests.Select(q => q.ID).Distinct().Count());
		foreach (QuestList.Quest q in QuestManager.ActiveQuests)
		{
			if (q.Category == QuestManager.Categories.Play)
			{
				Assert.Equal(SceneDatabase.Map1Scene, SceneDatabase.MiniGameMapScenes[q.ID]);
				// Play quests get 290 to 540 seconds, knowledge quests 50 to 120.
				Assert.InRange(q.TimeLeft, 290f, 540f);
				Assert.Equal(q.ID == "TinCans" ? 2 : 1, q.PlayLevel);
			}
			else
			{
				Assert.Contains(q.ID, new[] { "Food", "Poems", "Saying" });
				Assert.InRange(q.TimeLeft, 50f, 120f);
			}
		}
		Assert.Equal(3, GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().QuestTimerPanel.GetComponent<QuestTimer>().Panel.transform.childCount);
	}

	[Fact]
	public void ATimedQuestFailsWhenItsTimeRunsOut()
	{
		MapScene();
		QuestManager.InstructionQuestsLeft.Clear();
		// Zero slots: the generator adds nothing, so only the Food quest with one second left
		// runs, and its timer reads 00:00 after a frame.
		Quests(0, 100f);
		QuestManager.AddQuest(new QuestList.Quest { Category = QuestManager.Categories.Knowledge, ID = "Food", TimeLeft = 1f, Instructions = "Find food." });
		Host.Frame();
		Assert.Equal("00:00", GUI_Manager.QuestGUIGO.GetComponentInChildren<QuestTimerButton>().timerLabel.text);
		// 60 frames end it: the quest is removed, not completed, and the dialogue holds the
		// failure line and its instructions.
		Host.Frames(60);

		Assert.Empty(QuestManager.ActiveQuests);
		Assert.Empty(QuestManager.QuestsCompleted);
		Assert.Contains("Time is up, the quest failed.", Dialogue());
		Assert.Contains("Find food.", Dialogue());
	}

	[Fact]
	public void APlayQuestIsDoneWhenThePlayerComesBackFromTheGameHavingWonTheLevel()
	{
		MapScene();
		QuestManager.InstructionQuestsLeft.Clear();
		// PlayLevel 2 is level index 1 in the saved keys below; the remark asks for a score of 60.
		QuestList.Quest quest = new QuestList.Quest { Category = QuestManager.Categories.Play, ID = "Basketball", PlayLevel = 2, TimeLeft = 300, Instructions = "Play" };
		QuestManager.AddQuest(quest);
		map.SendMessage("OpenQuestGUI");
		Assert.Equal("Play Level : 2 and get Score : 60", GUI_Manager.QuestGUIGO.GetComponentInChildren<QuestButton>().RemarksLabel.text);

		// The level is won with score 50, below 60, and PreviousScene is the Basketball menu, as
		// on a return from the game; the quest stays active.
		ProfilePrefs.SetInt("Basketball_LevelIndex_1_GameOver", 1);
		ProfilePrefs.SetInt("Basketball_LevelScore_1", 50);
		GUI_Manager.PreviousScene = "Basketball_Menu";
		new GameObject("Watcher").AddComponent<MiniGamePlayQuestWatcher>();
		Host.Frames(60);
		Assert.Contains(quest, QuestManager.ActiveQuests);

		// With score 60 and a new watcher, the quest completes and pays at least the quest money
		// plus 5.
		ProfilePrefs.SetInt("Basketball_LevelScore_1", 60);
		new GameObject("Watcher").AddComponent<MiniGamePlayQuestWatcher>();
		Host.Frames(60);
		Assert.Contains(quest, QuestManager.QuestsCompleted);
		Assert.True(PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney") >= Economy.MONEY_QUEST_COMPLETE + 5);
	}

	// Once TinCans' first three levels are won its Play quest asks for level 4; in that level the quest timer shows
	// the quest and the level's target score.
	[Fact]
	public void InTheLevelOfAPlayQuestTheQuestTimerShowsItsTargetScoreAlsoPastLevelThree()
	{
		MapScene();
		QuestManager.InstructionQuestsLeft.Clear();
		QuestManager.AddQuest(new QuestList.Quest { Category = QuestManager.Categories.Play, ID = "TinCans", PlayLevel = 4, TimeLeft = 300, Instructions = "Play" });

		// Level index 3 is that fourth level; the timer made after it shows the TinCans icon and
		// the target score 90.
		CurrentMiniGame.Reset("TinCans", 3);
		MiniGameQuestTimer timer = Make<MiniGameQuestTimer>("QuestTimer", t => { t.icon = Part<UISprite>("Icon", t.transform); t.timerLabel = Part<UILabel>("Time", t.transform); t.challengeLabel = Part<UILabel>("Challenge", t.transform); });
		Host.Frame();
		Assert.Equal("90", timer.challengeLabel.text);
		Assert.Equal("TinCans", timer.icon.spriteName);
		Assert.True(timer.gameObject.activeSelf);
	}

	// ---- VCityPedia

	// The pickup prefab that VCityPediaArticle spawns, and the hint pop-up the notebook controller shows.
	LogWindowController Pedia()
	{
		// The pickup is registered in Host.Prefabs under "Articles/ArticlePickup", where the
		// article spot spawns it from; its sphere is a trigger so the player can take it.
		GameObject pickup = Asset("ArticlePickup");
		pickup.AddComponent<SphereCollider>().isTrigger = true;
		pickup.AddComponent<VCityPediaArticlePrefab>();
		Host.Prefabs["Articles/ArticlePickup"] = pickup;
		// The hint prefab: icon, text and a panel, filled per article by LogWindowController under
		// centerAnchor.
		GameObject hint = Asset("Hint");
		Asset("Icon", hint).AddComponent<UISlicedSprite>();
		Asset("Text", hint).AddComponent<UILabel>();
		Asset("View", hint).AddComponent<UIPanel>();
		return Make<LogWindowController>("LogWindow", l => { l.centerAnchor = new GameObject("Center").transform; l.itemPrefab = hint; });
	}

	[Fact]
	public void PickingUpAnArticlePaysSavesItShowsAHintMovesTheProgressAndFinishesTheKnowledgeQuest()
	{
		MapScene();
		LogWindowController log = Pedia();
		QuestManager.InstructionQuestsLeft.Clear();
		QuestManager.AddQuest(new QuestList.Quest { Category = QuestManager.Categories.Knowledge, ID = "Food", TimeLeft = 100 });
		// Four ids saved before: the pickup appends food1, and the notebook label then reads 5.
		ProfilePrefs.SetString("Articles", "x1,x2,x3,x4");
		VCityPediaArticle spot = Make<VCityPediaArticle>("FoodSpot", a => { a.category = "Food"; a.gameObject.AddComponent<MeshRenderer>(); });
		spot.transform.position = new Vector3(5, 0, 0);
		// Food has two tokens, food1 and food2, so one taken moves the Food progress bar to 0.5.
		Make<PrefsDefaults>("Defaults", d => { d.category = "Food"; d.tokins = new[] { "food1", "food2" }; });
		UISlider bar = new GameObject("FoodProgress", typeof(UISlider)).AddComponent<Progress>().GetComponent<UISlider>();
		bar.GetComponent<Progress>().category = "Food";
		Host.Frame();
		// The spot spawns the pickup at its own position, (5, 0, 0).
		GameObject article = GameObject.Find("ArticlePickup(Clone)");
		Assert.Equal(new Vector3(5, 0, 0), article.transform.position);

		Host.Message("ArticlePickup(Clone)", "OnTriggerEnter", player.collider);
		Host.Frame();
		Assert.Null(GameObject.Find("ArticlePickup(Clone)"));
		Assert.Equal("x1,x2,x3,x4,food1", ProfilePrefs.GetString("Articles"));
		Host.Frames(50);
		Assert.Equal(0.5f, bar.sliderValue);
		Assert.Equal("5", map.NoteBookLabel.text);
		// XP and money count both the article and the completed Food quest.
		Assert.Equal(Economy.XP_KNOWLEDGE + Economy.XP_QUEST_COMPLETE, PlayerPrefsAll.ReadItemsInPrefs("XP"));
		Assert.True(PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney") >= Economy.MONEY_FOR_KNOWLEDGE + Economy.MONEY_QUEST_COMPLETE + 5);
		Assert.Equal("Food", QuestManager.QuestsCompleted.Single().ID);
		// The hint shows food1's icon and its text; 500 frames later it is gone from centerAnchor.
		Assert.Equal("food1", log.centerAnchor.GetComponentInChildren<UISlicedSprite>().spriteName);
		Assert.StartsWith("Dates grow", log.centerAnchor.GetComponentInChildren<UILabel>().text);
		Host.Frames(500);
		Assert.Equal(0, log.centerAnchor.childCount);
	}

	[Fact]
	public void ASpotSpawnsAnotherArticleOnlyAfterThePlayerLeftAndNoneWhenAllAreTaken()
	{
		MapScene();
		Pedia();
		VCityPediaArticle spot = Make<VCityPediaArticle>("Spot", a => a.gameObject.AddComponent<MeshRenderer>());
		// Control is off, so only the test moves the player.
		player.GetComponent<playerControlScript>().enabled = false;
		Host.Frame();
		// Each round takes the pickup and leaves the player on the spot, where 800 frames spawn
		// nothing. The player then moves 5 away, and 800 more frames spawn another article after
		// the first two takes, none after the third.
		for (int taken = 1; taken <= 3; taken++)
		{
			Host.Message("ArticlePickup(Clone)", "OnTriggerEnter", player.collider);
			player.transform.position = spot.transform.position;
			Host.Frames(800);
			Assert.Null(GameObject.Find("ArticlePickup(Clone)"));
			player.transform.position = new Vector3(5, 0, 0);
			Host.Frames(800);
			Assert.Equal(taken < 3, GameObject.Find("ArticlePickup(Clone)") != null);
		}
		// The three pickups saved three different ids.
		Assert.Equal(3, ProfilePrefs.GetString("Articles").Split(',').Distinct().Count());
	}

	[Fact]
	public void TheNotebookListsTheCollectedArticlesInBookOrderOneUnderAnother()
	{
		MapScene();
		// Saved as saying1 then food1 but listed food1 first: the list follows the book's order,
		// not the save order.
		ProfilePrefs.SetString("Articles", "saying1,food1");
		GameObject item = Asset("Item");
		item.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 300, 100);
		Asset("Icon", item).AddComponent<UISlicedSprite>();
		Asset("Text", item).AddComponent<UILabel>();
		// Each item clips to a height of 100, and the second item sits 100 below the first.
		ScrollContent list = Make<ScrollContent>("Notebook", c => { c.itemPrefab = item; c.gameObject.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 300, 400); });
		Host.Frames(2);

		Assert.Equal(2, list.transform.childCount);
		Assert.Equal("food1", list.transform.GetChild(0).GetComponentInChildren<UISlicedSprite>().spriteName);
		Assert.Equal("saying1", list.transform.GetChild(1).GetComponentInChildren<UISlicedSprite>().spriteName);
		Assert.Equal(-100f, list.transform.GetChild(1).position.y - list.transform.GetChild(0).position.y, 3);
	}
}
