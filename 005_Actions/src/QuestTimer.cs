/*
 * Rebuilds a panel of countdown buttons for the active Knowledge and Play quests, showing at most
 * count of them in ActiveQuests order. Setup runs at Start, and QuestManager calls it again
 * whenever quests are added, finished or fail.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestTimer : MonoBehaviour {

    public UITable Panel;
    public GameObject QuestTimerButton;

    private int count = 3;

    // Use this for initialization
    void Start () {
        Setup();
	}

    public void Setup() {
        // Old buttons are destroyed first so that each Setup starts from an empty panel.
        foreach (Transform child in Panel.transform)
        {
            Destroy(child.gameObject);
        }

        List<QuestList.Quest> list = new List<QuestList.Quest>();
        foreach (QuestList.Quest q in QuestManager.ActiveQuests)
        {
            if (q.Category == QuestManager.Categories.Knowledge || q.Category == QuestManager.Categories.Play)
            {
                list.Add(q);
            }
        }
        if (list.Count <= 0) return;
        
        
        int i = 0;
        foreach (QuestList.Quest q in list) {
            GameObject NewButton = (GameObject)Instantiate(QuestTimerButton, Vector3.zero, Quaternion.identity);
            NewButton.transform.parent = Panel.transform;
            NewButton.transform.localPosition = Vector3.zero;
            // Local scale is set to the prefab's own scale after reparenting under the panel.
            NewButton.transform.localScale = new Vector3(QuestTimerButton.transform.localScale.x, QuestTimerButton.transform.localScale.y, QuestTimerButton.transform.localScale.z);

            QuestTimerButton QTB = NewButton.GetComponent<QuestTimerButton>();
            // The quest must be assigned before QTB.Setup, which reads its category and ID.
            QTB.quest = q;
            QTB.Setup();
            Panel.repositionNow = true;

            i++;

            // Stops after count buttons; with count at 3, a fourth timed quest gets no button.
            if (i >= count) break;
        }
        Panel.repositionNow = true;
    }

    public void Sort(List<QuestList.Quest> list)
    {
    }
}
