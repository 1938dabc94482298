/*
 * Drives the quest window: Minimize and Maximize close and open it, enabling or disabling the
 * player controller found in the scene, and two views switch between the active and completed
 * lists. Opening calls Setup, which builds rows from QuestManager by instantiating the button
 * prefab under the matching table and binding it to that list's draggable camera. Pop-ups and the
 * new-quest notice go through TimedDisplay coroutines that enable objects and disable them after a
 * delay. isShowing records whether the window is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuestGUI : MonoBehaviour {
	public UIDraggableCamera Active_draggableCam;
	public UIDraggableCamera Complete_draggableCam;
	public UITable Active_Table;
	public UITable Complete_Table;
	public GameObject QuestButtonPrefab;

	public string __________;	
	public GameObject QuestTimerPanel;

	public string _____________;	
	public GameObject[] QuestWindow;
	public GameObject[] ActiveQuestsWindow;
	public GameObject[] CompleteQuestsWindow;
	public GameObject[] CompleteQuestPopUp;

	public string ___________;	
	public GameObject[] NewQuestNotification;
	public UIAtlas MiniGameIconsAtlas;
	public UIAtlas MapAtlas;
	public UILabel InstructionsLabel;
	public UILabel RemarksLabel;
	public Transform ProgressBar;

	public string ____________;	
	public string BoyWizardSpriteName;
	public string GirlWizardSpriteName;
	public UISprite WizardSprite;
	public UISprite CompleteQuestWizardSprite;

	/// <summary>
	/// Active rows are destroyed and rebuilt on each Setup; completed rows are kept and only added
	/// for quests not yet present.
	/// </summary>
	Dictionary<QuestList.Quest,GameObject> ActiveQuestButtons = new Dictionary<QuestList.Quest, GameObject>();
	Dictionary<QuestList.Quest,GameObject> CompleteQuestButtons = new Dictionary<QuestList.Quest, GameObject>();
	
	public bool isShowing;

	// Use this for initialization
	void Start () {
		// Starting minimized leaves the window hidden and player control enabled.
		Minimize();
	}
	
	void Minimize()
	{
		isShowing = false;
		
		// let the character move
		playerControlScript family = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
		if(family != null)
			family.enabled = true;
		
		
		// hide quest window
		foreach(GameObject obj in QuestWindow)
		{
			SetState(obj,false);
		}
		// Passing false starts a zero-second display, so the notices end hidden.
		SetNewQuestNotification(false);

		// hide the quest finish pop up
		foreach(GameObject obj in CompleteQuestPopUp)
		{
			SetState(obj,false);
		}
	}
	
	void Maximize()
	{
		isShowing = true;
		
		// dont let the character move	
		playerControlScript family = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
		if(family != null)
			family.enabled = false;
		
		Setup();
		
		// show quest window
		foreach(GameObject obj in QuestWindow)
		{
			SetState(obj,true);
		}
		SetNewQuestNotification(false);

		// hide the quest finish pop up
		foreach(GameObject obj in CompleteQuestPopUp)
		{
			SetState(obj,false);
		}
		
		// The window always opens on the active-quests tab.
		ViewActiveQuests();
	}

	void ViewActiveQuests()
	{
		foreach(GameObject obj in CompleteQuestsWindow)
		{
			SetState(obj,false);
		}
		foreach(GameObject obj in ActiveQuestsWindow)
		{
			SetState(obj,true);
		}

		//set active state for buttons
		UISlicedSprite ActiveSprite = utiles.findChildByName(gameObject,"ActiveQuestsButton").GetComponentInChildren<UISlicedSprite>();
		ActiveSprite.spriteName = "quest_active_r";
		
		UISlicedSprite CompleteSprite = utiles.findChildByName(gameObject,"CompleteQuestsButton").GetComponentInChildren<UISlicedSprite>();
		CompleteSprite.spriteName = "quest_completed_n";
		
		//set active state for dragables
		Active_draggableCam.gameObject.SetActiveRecursively(true);
		Complete_draggableCam.gameObject.SetActiveRecursively(false);
		// Needs a first QuestWindow entry with a child named ScrollArea carrying a UIDragCamera,
		// so dragging scrolls the shown list.
		utiles.findChildByName(QuestWindow[0],"ScrollArea").GetComponent<UIDragCamera>().draggableCamera = Active_draggableCam;
	}

	void ViewCompletedQuests()
	{
		foreach(GameObject obj in ActiveQuestsWindow)
		{
			SetState(obj,false);
		}
		foreach(GameObject obj in CompleteQuestsWindow)
		{
			SetState(obj,true);
		}

		//set active state for buttons
		UISlicedSprite ActiveSprite = utiles.findChildByName(gameObject,"ActiveQuestsButton").GetComponentInChildren<UISlicedSprite>();
		ActiveSprite.spriteName = "quest_active_n";
		
		UISlicedSprite CompleteSprite = utiles.findChildByName(gameObject,"CompleteQuestsButton").GetComponentInChildren<UISlicedSprite>();
		CompleteSprite.spriteName = "quest_completed_r";
		
		//set active state for dragables
		Active_draggableCam.gameObject.SetActiveRecursively(false);
		Complete_draggableCam.gameObject.SetActiveRecursively(true);
		utiles.findChildByName(QuestWindow[0],"ScrollArea").GetComponent<UIDragCamera>().draggableCamera = Complete_draggableCam;
	}
	
	public void SetNewQuestNotification(bool state)
	{
		// Each call starts its own coroutine, so an earlier five-second display can still hide the
		// notices after a later call shows them.
		float time = 5;
		if(!state) time = 0;
		StartCoroutine( TimedDisplay(NewQuestNotification,time) );
	}

	void ShowQuestCompletePopup(QuestList.Quest quest)
	{
		// The pop-up reuses RemarksLabel to show the completed quest's remarks for five seconds.
		RemarksLabel.text = quest.Remarks;
		StartCoroutine( TimedDisplay(CompleteQuestPopUp,5) );
	}
	
	void HideQuestCompletePopup()
	{
		StartCoroutine( TimedDisplay(CompleteQuestPopUp,0) );
	}
	
	public void Setup()
	{
		WizardSprite.spriteName = BoyWizardSpriteName;
		// Only this exact player name gets the girl sprite; any other name keeps the boy sprite.
		if(PlayerPrefsAll.CurrentPlayerName == "player&camera&Jumper_girl") WizardSprite.spriteName = GirlWizardSpriteName;
		
		MakeActiveQuestButtons();
		MakeCompleteQuestButtons();
	}
	
	void MakeActiveQuestButtons()
	{
		// Old rows are destroyed before the dictionary is cleared, so quests no longer in
		// ActiveQuests lose their row.
		foreach(KeyValuePair<QuestList.Quest,GameObject> pair in ActiveQuestButtons)
		{
			Destroy(pair.Value);
		}
		ActiveQuestButtons.Clear();
		
		foreach(QuestList.Quest quest in QuestManager.ActiveQuests)
		{
			ActiveQuestButtons.Add(quest,MakeQuestButton(quest,Active_draggableCam,Active_Table));
		}
	}
	
	void MakeCompleteQuestButtons()
	{		
		foreach(QuestList.Quest quest in QuestManager.QuestsCompleted)
		{
			// A quest already listed keeps its existing row and is not set up again.
			if(!CompleteQuestButtons.ContainsKey(quest))
			{
				CompleteQuestButtons.Add(quest,MakeQuestButton(quest,Complete_draggableCam,Complete_Table));
			}
		}
	}
	
	GameObject MakeQuestButton(QuestList.Quest quest,UIDraggableCamera draggableCam,UITable ScrollTable)
	{
		// The row is parented to the table, reset to the local origin and given the prefab's
		// scale; repositionNow asks the table to lay rows out again.
		GameObject ButtonObject = (GameObject)Instantiate(QuestButtonPrefab,Vector3.zero,Quaternion.identity);
		ButtonObject.transform.parent = ScrollTable.transform;
		ButtonObject.transform.localPosition = Vector3.zero;
		ButtonObject.transform.localScale = new Vector3(QuestButtonPrefab.transform.localScale.x,QuestButtonPrefab.transform.localScale.y,QuestButtonPrefab.transform.localScale.z);
		UIDragCamera dragCamRef = ButtonObject.GetComponent<UIDragCamera>();
		dragCamRef.draggableCamera = draggableCam;
		if(ScrollTable) 
			ScrollTable.repositionNow = true;
		
		ButtonObject.transform.position = new Vector3(300,ButtonObject.transform.position.y,0);
		
		QuestButton script = ButtonObject.GetComponent<QuestButton>();
		script.quest = quest;
		script.Setup();
		
		// Play quests use the mini-game atlas and Map quests the map atlas, both with the quest ID
		// as sprite; Knowledge quests use the map atlas with food, poem or saying picked by a
		// case-insensitive match on the ID, leaving the sprite as is if none matches.
		if(quest.Category == QuestManager.Categories.Play)
		{
			script.HintSprite.atlas = MiniGameIconsAtlas;			
			script.HintSprite.spriteName = quest.ID;
		}
		else if(quest.Category == QuestManager.Categories.Map)
		{
			script.HintSprite.atlas = MapAtlas;			
			script.HintSprite.spriteName = quest.ID;
		}
		else if(quest.Category == QuestManager.Categories.Knowledge)
		{
			script.HintSprite.atlas = MapAtlas;			
			if(quest.ID.ToLower().Contains("food"))
			{
				script.HintSprite.spriteName = "food";
			}
			else if(quest.ID.ToLower().Contains("poem"))
			{
				script.HintSprite.spriteName = "poem";
			}
			else if(quest.ID.ToLower().Contains("saying"))
			{
				script.HintSprite.spriteName = "saying";
			}
		}
		
		return ButtonObject;
	}

	void SetState(GameObject obj,bool state)
	{
		if(obj)
			obj.SetActiveRecursively(state);
	}

	/// <summary>
	/// Enables every object, waits the given seconds, then disables them all again.
	/// </summary>
	IEnumerator TimedDisplay(GameObject[] objects,float time)
	{
		foreach(GameObject obj in objects)
		{
			SetState(obj,true);
		}
		yield return new WaitForSeconds(time);
		foreach(GameObject obj in objects)
		{
			SetState(obj,false);
		}
	}
}
