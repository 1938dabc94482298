/*
 * Each frame, counts down TimeLeft by the frame time for every active quest that is not an
 * Instructions quest, and hands a quest to QuestManager.QuestFailed once its time is zero or
 * below.
 */
using UnityEngine;

public class QuestWatcher : MonoBehaviour {

    
	// Update is called once per frame
	void Update ()
    {
        if (QuestManager.ActiveQuests.Count == 0) return;

        for (int i = 0; i < QuestManager.ActiveQuests.Count; i++)
        {
            if (QuestManager.ActiveQuests[i].Category != QuestManager.Categories.Instructions)
            {
                if (QuestManager.ActiveQuests[i].TimeLeft > 0f)
                {
                    QuestManager.ActiveQuests[i].TimeLeft -= Time.deltaTime;
                }
                else
                {
                    QuestManager.QuestFailed(QuestManager.ActiveQuests[i]);
                }
            }
        }
	}
}
