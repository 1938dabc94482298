using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ScriptableObject that lists a collection of Dialogues.
/// Dialogues are grouped into a set per Dialogue Category,
/// such as Quest Finished or Quest Failed.
/// </summary>
public class DialogueList : ScriptableObject {

    /// <summary>
    /// A Dialogue is a list of pieces that form the contents of one Dialogue.
    /// </summary>
    [System.Serializable]
	public class Dialogue{
		//	 A Dialogue can have multiple Pieces of Dialogue.
		[System.Serializable]
		public class Piece{
			/// <summary>
			/// DialoguePieceGUI.Setup checks this for "wizard" in any case. Any other value is used
			/// as the portrait sprite name.
			/// </summary>
			public string Speeker;
			public string Speech;
		}
		/// <summary>
		/// DialogueGUI picks dialogues by the list they sit in, not by this field.
		/// </summary>
		public DialogueManager.DialogueCategories Category;
		public List<Dialogue.Piece> Pieces = new List<Piece>();
	}
	
	/// <summary>
	/// One list for each DialogueCategories value.
	/// </summary>
	public List<Dialogue> GameEntryDialogues = new List<Dialogue>();
	public List<Dialogue> GameWellPlayedDialogues = new List<Dialogue>();
	public List<Dialogue> GamePoorlyPlayedDialogues = new List<Dialogue>();
	public List<Dialogue> QuestFinishedDialogues = new List<Dialogue>();
	public List<Dialogue> QuestFailedDialogues = new List<Dialogue>();
	public List<Dialogue> TreasureFoundDialogues = new List<Dialogue>();
}
