/*
 * Drives the in-map HUD: resource counters, the teleporter list, map selection, treasure controls,
 * the notebook and reward text. Setup registers the instance as GUI_Manager.Map_GUI and hides the
 * store, treasure, notebook and Yola panels. It also refreshes the counters from PlayerPrefsAll,
 * and the reward button handlers refresh them again after each collect. Teleporter visibility
 * follows teleportersState. Enable and Disable preset it to the opposite value, then call
 * ToggleTeleporters, which flips it and applies it to the current map's group and every teleporter
 * window.
 */
using UnityEngine;
using System.Collections;

public class MapGUI : MonoBehaviour {
	
	
	public	GameObject TeleportersButton;
	public	GameObject[] TeleportersWindow;
	public GameObject Map1Teleporters;
	public GameObject Map2Teleporters;
	public GameObject Map3Teleporters;
	private GameObject currentMapTeleporters;
	private bool teleportersState = true;
	public UIDraggableCamera TeleportersCamDragScript;
	public GameObject MonsterTruckButton;
	
	public 	string ____________;
	
	public GameObject TreasureChest_OpenButton ;
	public GameObject BuriedTreasure_FindButton ;
	
	public	UILabel KeysLabel;
	public	UILabel FlagsLabel;
	public 	UILabel NoteBookLabel;
	
	public	UILabel MoneyLabel;
	public	UILabel XPLabel;
	public	UILabel TicketsLabel;
	public	UILabel FootPrintsLabel;
	
	public	UILabel TreasureLabel;
	
	public string __________;
	
	public GameObject Notebook ;

	public string _____________;
		
	public	UILabel RewardsLabel;
    
    public GameObject[] YolaControls;

	// Use this for initialization
	void Start () {
	}
	
	void Setup() {
        // The truck button is removed whenever it is assigned, and Map2Teleporters is then told to
        // Reposition.
        if (MonsterTruckButton) {
            Destroy (MonsterTruckButton);
            Map2Teleporters.SendMessage("Reposition",SendMessageOptions.DontRequireReceiver);
        }
        
		GUI_Manager.Map_GUI = this ;
		SetupTeleporters () ;
		UpdateData();
		SetState(GUI_Manager.StoreGUIGO,false) ;
		SetState(GUI_Manager.TreasureGUIGO,false) ;
		SetState(this.Notebook,false);
        SetYolaControls(false);
	}
	
	void UpdateData() {
		
		MoneyLabel.text = PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney").ToString();
		XPLabel.text = PlayerPrefsAll.ReadItemsInPrefs("XP").ToString();
		KeysLabel.text = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys).ToString();
		FlagsLabel.text = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags).ToString();
		FootPrintsLabel.text = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.FootPrints).ToString();
		TicketsLabel.text = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets).ToString();
		
		TreasureLabel.text = TreasureManager.PiecesCollected.Count.ToString();
		NoteBookLabel.text = ProfilePrefs.GetInt("Articles_Collected",0).ToString();
	}
	
	/// <summary>
	/// Counts the label from its shown number to the stored value and writes each integer in
	/// between, including both ends; for example, 5 to 8 writes 5, 6, 7 and 8.
	/// </summary>
	IEnumerator TopUp (string item, UILabel label) {
		int End = PlayerPrefsAll.ReadItemsInPrefs(item);
		int Start;
		bool result = int.TryParse(label.text, out Start);
		// Non-numeric label text starts the count at the target, so only the final value is
		// written.
		if(!result) { Start = End; }
		
		// The wait per step is the difference divided by 1e36, so a gap of 100 gives about 1e-34
		// seconds.
		float t = Mathf.Abs(End-Start)/1e36f;
		
		if(Start > End) {
			for(int i=Start;i>=End;i--) {
				label.text = i.ToString();
				yield return new WaitForSeconds(t);
			}
		}
		else {
			for(int i=Start;i<=End;i++) {
				label.text = i.ToString();
				yield return new WaitForSeconds(t);
			}
		}
	}
	
	void BuyInStore(string item) {
		Debug.Log("Store Setup Sent");
		SetState(GUI_Manager.StoreGUIGO,true) ;
		// The store is activated first and then receives the item through its Setup message.
		GUI_Manager.StoreGUIGO.SendMessage("Setup",item);
	}
	
	void DisableMapSelection() {
		
		playerControlScript player = FindObjectOfType(typeof (playerControlScript)) as playerControlScript;
		if(player != null)
			player.enabled = true;
		
		GUI_Manager.MapSelectionGUIGO.SetActiveRecursively(false) ;
		
		}
	
	void EnableMapSelection() {
		// Map selection needs at least one ticket. Player control is switched off while it is open
		// and switched back on in DisableMapSelection.
		if(PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets)<1){
			Debug.Log("No Tickets");
			return;
		}
		
		
		playerControlScript player = FindObjectOfType(typeof (playerControlScript)) as playerControlScript;
		if(player != null)
			player.enabled = false;
		
		
		GUI_Manager.MapSelectionGUIGO.SetActiveRecursively(true) ;
		
		}
	
	void SetupTeleporters() {
		// Scenes other than the three maps leave the group null, and SetState ignores null, so
		// toggling then affects only the windows.
		currentMapTeleporters = null;
		if(GUI_Manager.CurrentScene == SceneDatabase.Map1Scene){
			currentMapTeleporters = Map1Teleporters;
		}
		else if(GUI_Manager.CurrentScene == SceneDatabase.Map2Scene){
			currentMapTeleporters = Map2Teleporters;
		}
		else if(GUI_Manager.CurrentScene == SceneDatabase.Map3Scene){
			currentMapTeleporters = Map3Teleporters;
		}
		
		SetState(Map1Teleporters,false);
		SetState(Map2Teleporters,false);
		SetState(Map3Teleporters,false);
		
		foreach(GameObject window in TeleportersWindow) {
			SetState(window,false);
		}
		
		teleportersState = false;
		
		SetState(TeleportersButton,false);
		
	}
	
	void EnableTeleporters() {
		// Refuses when the button is already showing or no footprints are left, so a second press
		// cannot reopen the list.
		if(TeleportersButton.active || PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.FootPrints)<1) {
			Debug.Log("No Footprints left");
			return;
		}
		QuestManager.ButtonClicked ("FootPrintButton") ;
		SetState(TeleportersButton,true);
		// Preset to false so the toggle turns everything on.
		teleportersState = false ;
		ToggleTeleporters();
	}
	
	void DisableTeleporters() {
		SetState(TeleportersButton,false);
		// Preset to true so the toggle turns everything off.
		teleportersState = true ;
		ToggleTeleporters();
	}
	
	void ToggleTeleporters() {
		teleportersState = !teleportersState ;
		SetState(this.currentMapTeleporters,teleportersState) ;
		foreach(GameObject window in TeleportersWindow) {
			SetState(window,teleportersState) ;
		}
	}
	
	void ScrollTeleporters (string Direction) {
		int Dir = -1 ;
		// Only the word down scrolls by +100 on y; any other value scrolls by -100.
		if (Direction == "down") { Dir = 1 ; }
		TeleportersCamDragScript.Drag(new Vector2(0,100*Dir)) ;
	}
	
	public void SetBuriedTreasureControls ( bool state ) {
	}
	
	public void FindBuriedTreasureBtnCmd() {
		
		// Searching for buried treasure needs at least one flag, and opening a chest needs at
		// least one key; digging up has no such check.
		if(PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags)>0) {
			RewardCollectEffect(RewardGeneratorsManager.FindBuriedTreasure());
			UpdateData();
		}
	}
	
	public void DigUpBuriedTreasureBtnCmd() {
		RewardCollectEffect(RewardGeneratorsManager.DigUpCurrentBuriedTreasure());
		UpdateData();
	}
	
	public void SetTreasureChestControls (bool state) {
		SetState(TreasureChest_OpenButton,state);
	}
	
	void OpenTreasureChestBtnCmd() {
		if(PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys)>0) {
			RewardCollectEffect(RewardGeneratorsManager.OpenCurrentTreasureChest());
			UpdateData();
		}
	}
	
	void OpenTreasureGUI () {
		BrowseTreasure(true) ;
		// Both the activation in BrowseTreasure and these messages are skipped when
		// GUI_Manager.TreasureGUI is empty, and Setup is sent before Open.
		if (!string.IsNullOrEmpty (GUI_Manager.TreasureGUI)) {
			GUI_Manager.TreasureGUIGO.SendMessage ("Setup",SendMessageOptions.DontRequireReceiver) ;
			GUI_Manager.TreasureGUIGO.SendMessage ("Open",SendMessageOptions.DontRequireReceiver) ;
		}
	}
	
	void CloseTreasureGUI () {
		BrowseTreasure(false) ;
	}
    
    public void BrowseTreasure (bool state) {
		if (!string.IsNullOrEmpty (GUI_Manager.TreasureGUI)) {
			GUI_Manager.TreasureGUIGO.SetActiveRecursively (state) ;
		}
	}
    
	void OpenQuestGUI () {
		GUI_Manager.QuestGUIGO.SendMessage("Maximize",SendMessageOptions.DontRequireReceiver);
	}
    
    void SetYolaControls(bool state) {
        foreach(GameObject obj in YolaControls) {
            SetState(obj,state);
        }
    }
    
    void FinishShow() {
        // Forwards FinishShow to the first Yola_Manager found, if there is one.
        Yola_Manager Yola_manager = (Yola_Manager) FindObjectOfType(typeof(Yola_Manager));
        if(Yola_manager) {
            Yola_manager.SendMessage("FinishShow",SendMessageOptions.DontRequireReceiver);
            Debug.Log("finishing show");
        }
    }

	void RewardCollectEffect (string collectionText) {
		Debug.Log(collectionText);
		// Passes the reward text to the TreasureRewardGUI on GUI_Manager.TreasureRewardGUIGO.
		GUI_Manager.TreasureRewardGUIGO.GetComponent<TreasureRewardGUI>().Setup(collectionText);
	}
	
	
	/// <summary>
	/// Shows the text for three seconds and then clears it; it runs only when started as a
	/// coroutine.
	/// </summary>
	public IEnumerator ShowRewardLabel (string RewardText) {
		RewardsLabel.text = RewardText;
		yield return new WaitForSeconds(3);
		RewardsLabel.text = string.Empty ;
	}
	
	/// <summary>
	/// Unity's bool check skips null and destroyed objects, so unassigned fields are ignored.
	/// </summary>
	private void SetState(GameObject objectToSet,bool state){
		if(objectToSet){
			objectToSet.SetActiveRecursively(state);
		}
	}
}
