/*
 * Holds the static quest state: active, completed and instruction quests, plus hint and
 * instruction text copied from the "QuestData" resource. SetupQuestManager runs whenever
 * ProfilePrefs raises ProfileInitialized and replaces every list. AddQuest admits a quest unless
 * it is already active or on file as completed. FinishQuest, QuestFailed and the event hooks
 * ButtonClicked, MiniGamePlayed and KnowledgeCollected move quests out of ActiveQuests, grant
 * rewards, refresh the quest GUI and its timer panel, and start dialogues. Instruction quest
 * completion is saved in ProfilePrefs under the lower-cased ID plus "_Completed".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class QuestManager
{
    public static List<QuestList.Quest> QuestsCompleted = new List<QuestList.Quest>(); 
    public static List<QuestList.Quest> ActiveQuests = new List<QuestList.Quest>(); 

    public static List<QuestList.Quest> InstructionQuests = new List<QuestList.Quest>();
    public static List<QuestList.Quest> InstructionQuestsCompleted = new List<QuestList.Quest>();
    public static List<QuestList.Quest> InstructionQuestsLeft = new List<QuestList.Quest>();

    public static List<string> PlayInstructions = new List<string>();
    public static List<string> PlayHints = new List<string>();
    public static List<string> PlayRemarks = new List<string>();
    public static List<string> ActivePlayQuestIDs = new List<string>();

    public static List<string> FoodInstructions = new List<string>();
    public static List<string> SayingInstructions = new List<string>();
    public static List<string> PoemInstructions = new List<string>();
    public static List<string> KnowledgeHints = new List<string>();
    public static List<string> KnowledgeRemarks = new List<string>();

    static QuestManager()
    {
        // Runs on first use of QuestManager, so quest state is rebuilt each time a profile is
        // initialized after that.
        ProfilePrefs.ProfileInitialized += new ProfilePrefs.OnProfileInitialized(ProfileChanged);
    }
    

    private static void ProfileChanged()
    {
        SetupQuestManager();
    }
    
    public static void SetupQuestManager()
    {
        // The lists below are copied so that later changes do not alter the loaded asset's lists.
        QuestList QL = Resources.Load("QuestData", typeof(QuestList)) as QuestList;

        ResetInstructionQuests(QL.InstructionQuests);
        PlayInstructions = new List<string>(QL.PlayInstructions);
        PlayHints = new List<string>(QL.PlayHints);
        PlayRemarks = new List<string>(QL.PlayRemarks);
        // Every mini-game name starts as an active play quest ID; AddQuest removes the ID of any
        // quest on file as completed.
        ActivePlayQuestIDs = new List<string>(MiniGameScoreHandler.MiniGameNames);

        FoodInstructions = new List<string>(QL.FoodInstructions);
        PoemInstructions = new List<string>(QL.PoemInstructions);
        SayingInstructions = new List<string>(QL.SayingInstructions);
        KnowledgeHints = new List<string>(QL.KnowledgeHints);
        KnowledgeRemarks = new List<string>(QL.KnowledgeRemarks);

        QuestsCompleted = null;
        QuestsCompleted = new List<QuestList.Quest>();

        ActiveQuests = null;
        ActiveQuests = new List<QuestList.Quest>();
    }

    public static void ResetInstructionQuests( List<QuestList.Quest> quests)
    {
        InstructionQuests = new List<QuestList.Quest>(quests);
        InstructionQuestsCompleted = new List<QuestList.Quest>();
        // Starts as a copy of all instruction quests and shrinks as FinishInstructionQuest runs.
        InstructionQuestsLeft = new List<QuestList.Quest>(InstructionQuests);
    }
    
    public static void FinishInstructionQuest( QuestList.Quest quest)
    {
        // Repeated calls neither add the quest twice nor rewrite the saved flag.
        if (!InstructionQuestsCompleted.Contains(quest))
        {
            InstructionQuestsCompleted.Add(quest);
            ProfilePrefs.SetInt(quest.ID.ToLower() + "_Completed", 1); // Save completion in PlayerPrefs
        }
        if (InstructionQuestsLeft.Contains(quest))
        {
            InstructionQuestsLeft.Remove(quest);
        }
    }

    public static void AddQuest(QuestList.Quest quest)
    {
        foreach (QuestList.Quest q in ActiveQuests)
        {
            // A quest already active is rejected only for the Instructions, Play and Knowledge
            // categories; Map and Explore quests pass this check.
            if (quest.Category == Categories.Play || quest.Category == Categories.Instructions || quest.Category == Categories.Knowledge)
            {
                if (quest.ID == q.ID)
                {
                    return;
                }
            }
        }
        foreach (QuestList.Quest q in QuestsCompleted)
        {
            // A matching completed ID blocks only Instructions quests, so quests of other
            // categories can be added again after completion.
            if (quest.Category == Categories.Instructions)
            {
                if (quest.ID == q.ID)
                {
                    return;
                }
            }
        }

        if (ProfilePrefs.GetInt(quest.ID.ToLower() + "_Completed", 0) == 1) // Check if Quest is on file as completed
        {
            // A saved completion moves the quest straight to QuestsCompleted without showing it.
            ActivePlayQuestIDs.Remove(quest.ID);
            QuestsCompleted.Add(quest);
            ActiveQuests.Remove(quest);
        } else
        {
            // Completed is reset because the same quest object can come back after finishing.
            quest.Completed = false;
            ActiveQuests.Add(quest);

            if (GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().isShowing)
            {
                GUI_Manager.QuestGUIGO.SendMessage("Maximize", SendMessageOptions.DontRequireReceiver);
            }

            // The timer panel is rebuilt so that Knowledge and Play quests show their countdown.
            GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().QuestTimerPanel.GetComponent<QuestTimer>().Setup();
        }
    }

    public static void FinishQuest(QuestList.Quest quest)
    {
        quest.Completed = true;

        if (!QuestsCompleted.Contains(quest))
        {
            QuestsCompleted.Add(quest);
        }

        if (ActiveQuests.Contains(quest))
        {
            ActiveQuests.Remove(quest);
        }

        // Instruction quests are also recorded and saved through FinishInstructionQuest.
        if (quest.Category == Categories.Instructions)
        {
            FinishInstructionQuest(quest);
        }


        if (quest.Category == Categories.Play)
        {
            // Play and Knowledge quests each add a reward roll sent to the map GUI; every category
            // also earns the fixed quest XP and money below.
            GUI_Manager.MapGUIGO.SendMessage("RewardCollectEffect", RewardGeneratorsManager.GenerateRewards(2), SendMessageOptions.DontRequireReceiver);
        }

        if (GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().isShowing)
        {
            GUI_Manager.QuestGUIGO.SendMessage("Maximize", SendMessageOptions.DontRequireReceiver);
        }

        if (quest.Category == Categories.Knowledge)
        {
            GUI_Manager.MapGUIGO.SendMessage("RewardCollectEffect", RewardGeneratorsManager.GenerateRewards(1), SendMessageOptions.DontRequireReceiver);
        }

        PlayerPrefsAll.CollectXP(Economy.XP_QUEST_COMPLETE);
        PlayerPrefsAll.CollectMoney(Economy.MONEY_QUEST_COMPLETE);

        GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().QuestTimerPanel.GetComponent<QuestTimer>().Setup();

        // Quest dialogue
        GUI_Manager.DialogueGUIGO.GetComponent<DialogueGUI>().SetupQuestDialogues(quest,DialogueManager.DialogueCategories.QuestFinished);

        // Logs, for example, "Quest-Play" and then "QuestID-" followed by the ID.
        EventUploader.logEvent("Quest-" + GetCategoryName((int)quest.Category),true);
        EventUploader.logEvent("QuestID-" + quest.ID,true);
    }

    public static void QuestFailed(QuestList.Quest quest)
    {
        foreach( QuestList.Quest q in ActiveQuests)
        {
            // Matches by ID: Completed is cleared on the passed quest, while the list entry with
            // that ID is removed.
            if(quest.ID == q.ID)
            {
                quest.Completed = false;
                ActiveQuests.Remove(q);

                if (GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().isShowing)
                {
                    GUI_Manager.QuestGUIGO.SendMessage("Maximize", SendMessageOptions.DontRequireReceiver);
                }

                GUI_Manager.QuestGUIGO.GetComponent<QuestGUI>().QuestTimerPanel.GetComponent<QuestTimer>().Setup();
                // Check for any more dialogues
                 GUI_Manager.DialogueGUIGO.GetComponent<DialogueGUI>().SetupQuestDialogues(quest,DialogueManager.DialogueCategories.QuestFailed);

                // Leaving at once is required, because removing from ActiveQuests inside foreach
                // would make the next step of the loop throw.
                break;
            }
        }
    }

    public static void ButtonClicked(string ButtonName)
    {
        if (ActiveQuests.Count == 0) return;

        // Finishes the Instructions quest whose ID equals the button name.
        for (int i = 0; i < ActiveQuests.Count; i++)
        {
            if (ActiveQuests[i].Category == Categories.Instructions)
            {
                if (ActiveQuests[i].ID == ButtonName)
                {
                    FinishQuest(ActiveQuests[i]);
                }
            }
        }
    }

    /// <summary>
    /// Map, Explore and any out-of-range value give "N/A".
    /// </summary>
    public static string GetCategoryName(int id)
    {
        string questCategory =  string.Empty;
        switch(id)
        {
            case (int)Categories.Instructions:
                questCategory = "Instructions";
                break;
            case (int)Categories.Play:
                questCategory = "Play";
                break;
            case (int)Categories.Knowledge:
                questCategory = "Knowledge";
                break;
            default:
                questCategory = "N/A";
                break;
        }
        return questCategory;
    }

    public static void MiniGamePlayed(string appKey, int Score)
    {
        foreach (QuestList.Quest q in ActiveQuests)
        {
            if (q.Category == Categories.Play)
            {              
                if (q.ID == appKey)
                {
                    // A score equal to MinimumScore passes; the break ends the foreach right after
                    // FinishQuest changes ActiveQuests, so only the first match is finished.
                    if (q.MinimumScore <= Score)
                    {
                        FinishQuest(q);
                        break;
                    }
                }
            }
        }
    }

    public static void KnowledgeCollected(VCityPedia.Article article)
    {
        for (int i = 0; i < ActiveQuests.Count;i++)
        {
            if (ActiveQuests[i].Category == Categories.Knowledge)
            {
                // A Knowledge quest's ID is compared with the article's Category, so quests are
                // finished by article category rather than by article.
                if (ActiveQuests[i].ID == article.Category)
                {
                    FinishQuest(ActiveQuests[i]);
                }
            }
        }
    }
    
   
    
    #region Enums
    public enum Categories
    {
        Instructions,
        Play,
        Knowledge,
        Map,
        Explore
    }
    public enum KnowledgeCategories
    {
        Food,
        Poems,
        Saying
    }
    #endregion
}
