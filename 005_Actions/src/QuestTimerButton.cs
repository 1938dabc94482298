/*
 * Shows one quest's icon and remaining time. Setup uses the mini-game atlas with the quest ID as
 * the sprite for Play quests, or a food, poem or saying sprite for Knowledge quests. Update writes
 * TimeLeft as mm:ss every frame.
 */
using UnityEngine;
using System;

public class QuestTimerButton : MonoBehaviour {

    public UISprite Icon;
    public UILabel timerLabel;

    public UIAtlas MiniGameIcons;
    public UIAtlas KnowledgeIcons;

    public QuestList.Quest quest;
    public void Setup()
    {
        if (quest.Category == QuestManager.Categories.Play)
        {
            Icon.atlas = MiniGameIcons;
            Icon.spriteName = quest.ID;
        }
        else if (quest.Category == QuestManager.Categories.Knowledge)
        {
            Icon.atlas = KnowledgeIcons;
            if (quest.ID.ToLower().Contains("food")) { Icon.spriteName = "food"; }
            else if (quest.ID.ToLower().Contains("poem")) { Icon.spriteName = "poem"; }
            else if (quest.ID.ToLower().Contains("saying")) { Icon.spriteName = "saying"; }
        }
    }
    // Update is called once per frame
    void Update ()
    {
        // QuestWatcher lowers TimeLeft; this component only reads it.
        timerLabel.text = TimeFormat(quest.TimeLeft);

        if(quest.TimeLeft <= 0f)
        {
            Destroy(this);
        }
    }

    private string TimeFormat(float timeInSeconds)
    {
        TimeSpan span = TimeSpan.FromSeconds(timeInSeconds);
        // Only minutes and seconds are shown; for example 125 seconds gives "02:05".
        string time = span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
        return time;
    }
}
