/*
 * A ScriptableObject asset holding a list of quests, a list of instruction quests, and string
 * pools of instructions, hints and remarks for play and knowledge quests.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestList : ScriptableObject {
	[System.Serializable]
	public class Quest
	{
		public QuestManager.Categories Category;
		public string ID;
		/// <summary>
		/// MinimumScore starts at -1, which setRewards treats as below zero; XP and Money start at
		/// 10 and 100 until rewards are set.
		/// </summary>
		public int MinimumScore = -1;
		public int XP = 10;
		public int Money = 100;
		public float TimeLeft;
		public string Instructions;
		public string Hint;
		public string Remarks;
		public int PlayLevel;
		public int Keys;
		public int Flags;
		public int Footprints;
		public int Tickets;
		public Treasure.Piece treasurePiece;
		public string TriggerString; // used to trigger specific map stuff. "airline_ticket"
		public bool Completed;
	}
	
	public List<Quest> Quests = new List<Quest>();
	public List<Quest> InstructionQuests = new List<Quest>();

	public List<string> PlayInstructions = new List<string>();
	public List<string> PlayHints = new List<string>();
	public List<string> PlayRemarks = new List<string>();
	
	/// <summary>
	/// Unlike the other lists, these three have no initializer here.
	/// </summary>
	public List<string> FoodInstructions;
	public List<string> PoemInstructions;
	public List<string> SayingInstructions;
	public List<string> KnowledgeHints = new List<string>();
	public List<string> KnowledgeRemarks = new List<string>();
}
