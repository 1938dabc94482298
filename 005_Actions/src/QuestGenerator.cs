/*
 * Adds quests to QuestManager while the scene is one of the three map scenes and fewer than
 * MaxQuestCount are active. Queued instruction quests go first, one per frame; after that a random
 * quest is added every timeInterval seconds. GetQuest picks between a Play quest, built from an
 * allowed mini game and its first unfinished level, and a Knowledge quest from three categories.
 * The timer resets whenever the cap is reached or a quest is added.
 */
using UnityEngine;

public class QuestGenerator : MonoBehaviour {
	// Use this for initialization
	void Start () {
		timer = 0;
	}
	
	public int MaxQuestCount;
	public float timeInterval;
	float timer;

	string[] KnowledgeCategories = new string[]{ "Food", "Poems", "Saying" };
	
	// Update is called once per frame
	void Update () {
		
		if(QuestManager.ActiveQuests.Count >= MaxQuestCount)
		{
			timer = 0;
			return;
		}
				
		if(SceneDatabase.CurrentScene == SceneDatabase.Map1Scene || SceneDatabase.CurrentScene == SceneDatabase.Map2Scene || SceneDatabase.CurrentScene == SceneDatabase.Map3Scene)
		{
			if(QuestManager.InstructionQuestsLeft.Count > 0)
			{
				QuestManager.AddQuest( QuestManager.InstructionQuestsLeft[0] );
				QuestManager.InstructionQuestsLeft.RemoveAt(0);
				timer = 0;
				return;
			}

			timer += Time.deltaTime;
				
			if(timer >= timeInterval)
			{
				QuestManager.AddQuest( GetQuest() );
				timer = 0;
			}
		}
	}
	
	QuestList.Quest GetQuest()
	{
		QuestList.Quest quest = new QuestList.Quest();
		quest.Completed = false;
		
		// Float Random.Range includes both ends; 0.5 or more builds a Play quest, about half the
		// time.
		float num = Random.Range(0,1.0f);
		
		//... make a coin toss to see what kind of question is to be made
		if(num >= 0.5f)
			MakeRandomPlayQuest(quest);			
		else
			MakeRandomKnowledgeQuest(quest);
		
		return quest;
	}
	
	void MakeRandomPlayQuest(QuestList.Quest quest)
	{
		quest.Category = QuestManager.Categories.Play;
		bool ValidGameFoundFlag = false;
		// Draws again until an ID outside the four excluded games maps to the current scene in
		// MiniGameMapScenes.
		while(!ValidGameFoundFlag)
		{
			int randomIndex = Random.Range(0,QuestManager.ActivePlayQuestIDs.Count);
			string gameName = QuestManager.ActivePlayQuestIDs[randomIndex];
			if(gameName != MiniGameScoreHandler.Ludo &&
				gameName != MiniGameScoreHandler.Coloring &&
				gameName != MiniGameScoreHandler.Connect5 &&
				gameName != MiniGameScoreHandler.MonsterTruck &&
				GUI_Manager.CurrentScene == SceneDatabase.MiniGameMapScenes[gameName])
			{
				quest.ID = gameName;
				ValidGameFoundFlag = true;
			}
		}

		// PlayLevel becomes the first level, counted from one, whose _GameOver pref is 0: with
		// levels 0 and 1 finished and 2 not, PlayLevel is 3; if all are finished it stays 0.
		int GameOverFlag = -1;
		for(int i = 0; i < MiniGameScoreHandler.MiniGameLevels[quest.ID]; i++)
		{
			GameOverFlag = ProfilePrefs.GetInt(quest.ID+"_LevelIndex_"+i+"_GameOver",0);

			if( GameOverFlag == 0 ) //not completed the game
			{
				quest.PlayLevel = i+1;
				break;
			}
		}
		// Integer Random.Range excludes the upper bound, so the score is 0, 100, 200 or 300.
		quest.MinimumScore = 100 * Random.Range(0,4);
				
		quest.Instructions = QuestManager.PlayInstructions[Random.Range(0,QuestManager.PlayInstructions.Count)];
		quest.Hint = QuestManager.PlayHints[Random.Range(0,QuestManager.PlayHints.Count)];
		quest.Remarks = QuestManager.PlayRemarks[Random.Range(0,QuestManager.PlayRemarks.Count)];
		
		// Gives 5 to 9 whole minutes, 300 to 540 seconds; Knowledge quests get a float time
		// between 60 and 120 seconds.
		quest.TimeLeft = Random.Range(5,10)*60;
	}
	
	void MakeRandomKnowledgeQuest(QuestList.Quest quest)
	{
		quest.Category = QuestManager.Categories.Knowledge;
		int randomIndex = Random.Range(0,KnowledgeCategories.Length);
		quest.ID = KnowledgeCategories[randomIndex];
		
		//... make the instruction
		string instruction = string.Empty;
		if(quest.ID.ToLower().Contains("food"))
		{
			instruction = QuestManager.FoodInstructions[Random.Range(0,QuestManager.FoodInstructions.Count)];
		}
		else if(quest.ID.ToLower().Contains("poem"))
		{
			instruction = QuestManager.PoemInstructions[Random.Range(0,QuestManager.PoemInstructions.Count)];
		}
		else if(quest.ID.ToLower().Contains("saying"))
		{
			instruction = QuestManager.SayingInstructions[Random.Range(0,QuestManager.SayingInstructions.Count)];
		}
		quest.Instructions = instruction;
		
		quest.Hint = QuestManager.KnowledgeHints[Random.Range(0,QuestManager.KnowledgeHints.Count)];
		quest.Remarks = QuestManager.KnowledgeRemarks[Random.Range(0,QuestManager.KnowledgeRemarks.Count)];
		
		quest.TimeLeft = Random.Range(1.0f,2.0f)*60;
	}
	
	void setRewards(QuestList.Quest quest)
	{
		// Rewards rise with the minimum score; from two stars flags, keys and footprints are
		// added, and a score matching no case keeps the field defaults.
		if(quest.MinimumScore < 0)//tutorial
		{
			quest.XP = 5;
			quest.Money = 50;
		}
		else if(quest.MinimumScore == MiniGameScoreHandler.OneStarScore)
		{
			quest.XP = 10;
			quest.Money = 100;
		}
		else if(quest.MinimumScore == MiniGameScoreHandler.TwoStarScore)
		{
			quest.XP = 20;
			quest.Money = 200;
			quest.Flags = 1;
			quest.Keys = 1;
			quest.Footprints = 1;
		}
		else if(quest.MinimumScore == MiniGameScoreHandler.ThreeStarScore)
		{
			quest.XP = 30;
			quest.Money = 300;
			quest.Flags = 2;
			quest.Keys = 2;
			quest.Footprints = 2;
			quest.Tickets = 1;
			quest.treasurePiece = TreasureManager.GetRandomPiece();
		}
	}
}
