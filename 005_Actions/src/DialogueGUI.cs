/*
 * Shows a timed dialogue window built from randomly chosen dialogues in the static DialogueManager
 * lists. Setup or SetupQuestDialogues destroys the previously spawned pieces, picks one dialogue
 * from the list for the category, instantiates one prefab per piece under DialogueTable (with a
 * quest summary piece first for quests), then calls Maximize. Maximize activates the window
 * objects and schedules Minimize after dialogueStayTime seconds. currentObjects is the shared
 * record of spawned pieces, and each of these paths empties it before rebuilding or hiding.
 */
using UnityEngine;
using System.Collections.Generic;


public class DialogueGUI : MonoBehaviour {
	
	public GameObject DialoguePiecePrefab;
	public GameObject QuestDialoguePiecePrefab;	
	public UIDraggableCamera DraggableCam;
	public UITable DialogueTable;
	/// <summary>
	/// Every object in this array is activated by Maximize and deactivated by Minimize.
	/// </summary>
	public GameObject[] DialogueWindow;
	
	private DialogueManager.DialogueCategories currentCategory;
	public bool isShowing;
	
	/// <summary>
	/// Pieces spawned for the dialogue on screen; every path that rebuilds or hides the window
	/// destroys them and clears the list, so stale pieces never pile up in the table.
	/// </summary>
	private List<GameObject> currentObjects = new List<GameObject>();
	/// <summary>
	/// Seconds the window stays open after the most recent Maximize before Minimize runs.
	/// </summary>
	public float dialogueStayTime = 15f;
	
	void Start () {
	}
	
	/// <summary>
	/// Runs from the Invoke timer set in Maximize; it destroys the pieces before hiding, so the
	/// next display starts from an empty table.
	/// </summary>
	void Minimize(){
		foreach(GameObject p in currentObjects){
			Destroy(p);	
		}
		currentObjects.Clear();
		
		foreach(GameObject g in DialogueWindow){
			g.SetActiveRecursively(false);
		}
		
		isShowing = false;
	}
	
	void Maximize(){
		isShowing = true;
		
		foreach(GameObject g in DialogueWindow){
			g.SetActiveRecursively(true);
		}
		// Cancelling first restarts the countdown: with a 15 second stay, showing again 10 seconds
		// after the first call keeps the window open until 25 seconds instead of closing it at 15.
		CancelInvoke("Minimize");
		Invoke("Minimize", dialogueStayTime);
	}
	
	void Setup(DialogueManager.DialogueCategories category){
		
		currentCategory = category;
		foreach(GameObject p in currentObjects){
			Destroy(p);	
		}
		currentObjects.Clear();
		
		// Each branch also requires a non-empty list because SpawnDialogueFrom indexes it
		// directly. A category whose list is empty spawns nothing, yet Maximize below still shows
		// the cleared window.
		if (category == DialogueManager.DialogueCategories.QuestFinished && DialogueManager.QuestFinishedDialogues.Count > 0){
			SpawnDialogueFrom(DialogueManager.QuestFinishedDialogues);
		}
		else if (category == DialogueManager.DialogueCategories.QuestFailed && DialogueManager.QuestFailedDialogues.Count > 0){
			SpawnDialogueFrom(DialogueManager.QuestFailedDialogues);
		}
		else if (category == DialogueManager.DialogueCategories.GameEntry && DialogueManager.GameEntryDialogues.Count > 0){
			SpawnDialogueFrom(DialogueManager.GameEntryDialogues);
		}
		else if (category == DialogueManager.DialogueCategories.GameWellPlayed && DialogueManager.GameWellPlayedDialogues.Count > 0){
			SpawnDialogueFrom(DialogueManager.GameWellPlayedDialogues);
		}
		else if (category == DialogueManager.DialogueCategories.GamePoorlyPlayed && DialogueManager.GamePoorlyPlayedDialogues.Count > 0){
			SpawnDialogueFrom(DialogueManager.GamePoorlyPlayedDialogues);
		}
		else if (category == DialogueManager.DialogueCategories.TreasureFound && DialogueManager.TreasureFoundDialogues.Count > 0){
			SpawnDialogueFrom(DialogueManager.TreasureFoundDialogues);
		}
		
		Maximize();
	}
	
	public void SetupQuestDialogues(QuestList.Quest quest, DialogueManager.DialogueCategories category){

		foreach(GameObject p in currentObjects){
			Destroy(p);	
		}
		currentObjects.Clear();
		
		if (category == DialogueManager.DialogueCategories.QuestFinished && DialogueManager.QuestFinishedDialogues.Count > 0){
			SpawnQuestDialogue(quest ,DialogueManager.QuestFinishedDialogues);
		}
		else if (category == DialogueManager.DialogueCategories.QuestFailed && DialogueManager.QuestFailedDialogues.Count > 0){
			SpawnQuestDialogue(quest, DialogueManager.QuestFailedDialogues);
		}
		
		Maximize();
	}

	
	void SpawnDialogueFrom(List<DialogueList.Dialogue> Dialogues){
		// Unity's integer Random.Range excludes the upper bound, so the index falls in 0..Count-1.
		// The loop redraws until it hits a dialogue with pieces; if none has any, the loop is
		// skipped, the first draw is kept and the for loop below adds nothing.
		int dialogueIndex = Random.Range(0, Dialogues.Count);
		bool dialogueFound = false;
		while (!dialogueFound && Dialogues.Exists(d => d.Pieces.Count > 0)){
			dialogueIndex = Random.Range(0, Dialogues.Count);
			if (Dialogues[dialogueIndex].Pieces.Count > 0){
				dialogueFound = true;
			}
		}
		
		// One prefab instance per piece, created in the dialogue's list order.
		for (int i = 0; i < Dialogues[dialogueIndex].Pieces.Count;i++){
			GameObject piece = CreatePiece();
			DialoguePieceGUI gui = piece.GetComponent<DialoguePieceGUI>();
			if (gui){
				gui.DialoguePiece = Dialogues[dialogueIndex].Pieces[i];
				gui.Setup();
			}
			
			// Pointing the drag component at the shared camera lets the player scroll the
			// conversation by dragging any piece.
			UIDragCamera drag = piece.GetComponent<UIDragCamera>();
			if (drag){
				drag.draggableCamera = DraggableCam;
			}
			
			currentObjects.Add(piece);
		}
		// Flags the table to lay out its new children; without it the pieces stay at the zero
		// position CreatePiece gave them.
		if (DialogueTable){
			DialogueTable.repositionNow = true;
		}
	}

	/// <summary>
	/// Same random selection as SpawnDialogueFrom, but when a quest is given its summary piece is
	/// created and added to currentObjects before the dialogue pieces.
	/// </summary>
	void SpawnQuestDialogue(QuestList.Quest quest , List<DialogueList.Dialogue> Dialogues)
	{
		int dialogueIndex = Random.Range(0, Dialogues.Count);
		bool dialogueFound = false;
		while (!dialogueFound && Dialogues.Exists(d => d.Pieces.Count > 0)){
			dialogueIndex = Random.Range(0, Dialogues.Count);
			if (Dialogues[dialogueIndex].Pieces.Count > 0){
				dialogueFound = true;
			}
		}
		
		// A null quest skips the summary piece and leaves only the regular dialogue pieces.
		if (quest != null) {
			GameObject piece = CreateQuestPiece();
			DialoguePieceGUI gui = piece.GetComponent<DialoguePieceGUI>();
			if (gui){
				
				gui.SetupQuestDialogue(quest);
			}
			
			UIDragCamera drag = piece.GetComponent<UIDragCamera>();
			if (drag){
				drag.draggableCamera = DraggableCam;
			}
			
			currentObjects.Add(piece);
		}

		for (int i = 0; i < Dialogues[dialogueIndex].Pieces.Count;i++){
			GameObject piece = CreatePiece();
			DialoguePieceGUI gui = piece.GetComponent<DialoguePieceGUI>();
			if (gui){
				gui.DialoguePiece = Dialogues[dialogueIndex].Pieces[i];
				gui.Setup();
			}
			
			UIDragCamera drag = piece.GetComponent<UIDragCamera>();
			if (drag){
				drag.draggableCamera = DraggableCam;
			}
			
			currentObjects.Add(piece);
		}
		if (DialogueTable){
			DialogueTable.repositionNow = true;
		}
	}

	
	GameObject CreatePiece(){
		// Setting transform.parent keeps the world transform, which would alter the local scale
		// under a scaled table; copying the prefab's localScale afterwards restores the intended
		// size. Position is left to the table's layout.
		GameObject obj = (GameObject)GameObject.Instantiate(DialoguePiecePrefab, Vector3.zero, Quaternion.identity);
		obj.name = "DialoguePiece";
		obj.transform.parent = DialogueTable.transform;
		obj.transform.position = Vector3.zero;
		obj.transform.localScale = new Vector3(DialoguePiecePrefab.transform.localScale.x, 
			DialoguePiecePrefab.transform.localScale.y, DialoguePiecePrefab.transform.localScale.z);
		return obj;
	}

	GameObject CreateQuestPiece()
	{
		// Uses the quest prefab with the same name, parenting and scale handling as CreatePiece.
		GameObject obj = (GameObject)GameObject.Instantiate(QuestDialoguePiecePrefab, Vector3.zero, Quaternion.identity);
		obj.name = "DialoguePiece";
		obj.transform.parent = DialogueTable.transform;
		obj.transform.position = Vector3.zero;
		obj.transform.localScale = new Vector3(QuestDialoguePiecePrefab.transform.localScale.x, 
		                                       QuestDialoguePiecePrefab.transform.localScale.y, QuestDialoguePiecePrefab.transform.localScale.z);
		return obj;
	}


}
