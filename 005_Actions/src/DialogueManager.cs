using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This static class holds the various dialogues for the game.
/// </summary>
public static class DialogueManager {

	/// <summary>
	/// The dialogue categories.
	/// </summary>
	public enum DialogueCategories{
		/// <summary>
		/// DialogueGUI.Setup has one branch per value. A new value needs its own list here and a
		/// branch there.
		/// </summary>
		GameEntry,
		GameWellPlayed,
		GamePoorlyPlayed,
		QuestFinished,
		QuestFailed,
		TreasureFound
	}
	
	/// <summary>
	/// These are the lists that contain the dialogues.
	/// </summary>
	public static List<DialogueList.Dialogue> GameEntryDialogues = new List<DialogueList.Dialogue>();
	/// <summary>
	/// These lists are static and start empty. They must be filled before a dialogue is shown, or
	/// the window opens with no pieces.
	/// </summary>
	public static List<DialogueList.Dialogue> GameWellPlayedDialogues = new List<DialogueList.Dialogue>();
	public static List<DialogueList.Dialogue> GamePoorlyPlayedDialogues = new List<DialogueList.Dialogue>();
	public static List<DialogueList.Dialogue> QuestFinishedDialogues = new List<DialogueList.Dialogue>();
	public static List<DialogueList.Dialogue> QuestFailedDialogues = new List<DialogueList.Dialogue>();
	public static List<DialogueList.Dialogue> TreasureFoundDialogues = new List<DialogueList.Dialogue>();
}
