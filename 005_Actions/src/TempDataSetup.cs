/*
 * On Awake, readies global game state from Resources assets. It sets up the quest manager, copies
 * each dialogue category into DialogueManager, copies the mini-game score list into
 * MiniGameScoreHandler, and switches the language to LanguageCode.AR. SetupTreasureManager loads
 * the TreasureData pieces and passes them to TreasureManager.Reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class TempDataSetup : MonoBehaviour {
	void Awake()
	{
		QuestManager.SetupQuestManager();
		SetupDialogueManager();
		SetupMiniGamesScore();
		Language.SwitchLanguage(LanguageCode.AR);
	}
	
	void SetupTreasureManager()
	{
		
		// Resources.Load with "as" gives null if the asset is missing or of another type, and the
		// foreach below would then throw.
		Treasure treasure = Resources.Load("TreasureData", typeof(Treasure)) as Treasure;
		List<Treasure.Piece> allPieces = new List<Treasure.Piece>();
		
		foreach (Treasure.Piece piece in treasure.TreasurePieces)
		{
			allPieces.Add(piece);
		}
		
		TreasureManager.Reset(allPieces);
	}
	
	void SetupDialogueManager()
	{
		DialogueList dialogueList = Resources.Load("DialogueList", typeof(DialogueList)) as DialogueList;
		// Each list is copied into a new List, so DialogueManager can add or remove entries
		// without touching the loaded asset's lists.
		DialogueManager.GameEntryDialogues = new List<DialogueList.Dialogue>(dialogueList.GameEntryDialogues);
		DialogueManager.GamePoorlyPlayedDialogues = new List<DialogueList.Dialogue>(dialogueList.GamePoorlyPlayedDialogues);
		DialogueManager.GameWellPlayedDialogues = new List<DialogueList.Dialogue>(dialogueList.GameWellPlayedDialogues);
		DialogueManager.QuestFailedDialogues = new List<DialogueList.Dialogue>(dialogueList.QuestFailedDialogues);
		DialogueManager.QuestFinishedDialogues = new List<DialogueList.Dialogue>(dialogueList.QuestFinishedDialogues);
		DialogueManager.TreasureFoundDialogues = new List<DialogueList.Dialogue>(dialogueList.TreasureFoundDialogues);
	}
	void SetupMiniGamesScore()
	{
		ScoreList miniGamesScoreList = Resources.Load("ScoringData", typeof(ScoreList)) as ScoreList;
		// Awake relies on this copy being made before any mini-game reads MiniGamesScoreList.
		MiniGameScoreHandler.MiniGamesScoreList = new List<ScoreList.MiniGames>(miniGamesScoreList.MiniGameList);
	}
}
