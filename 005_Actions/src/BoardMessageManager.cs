using UnityEngine;

public class BoardMessageManager : MonoBehaviour
{

    void Start()
    {
        // Only the text before the first underscore is used, e.g. "main_2" gives "main".
        string[] _mapName = Application.loadedLevelName.Split('_');
        //given example: "main"

        //	index 0 is a place -> Monuments

        //first execution: Ordered Messages
        UpdateEnvironmentMessages(_mapName[0], "Board");

        // board tag names for the banner messages
        string[] boards = { "Blue", "Red" };

        //second execution: Banner Messages
        foreach (string board in boards)
        {
            // Builds the tags BlueBanner and RedBanner, which must be defined in the project or
            // the tag lookup throws.
            UpdateEnvironmentMessages(_mapName[0], board+"Banner");
        }
    }

    /***
     * Updated: 140220
     * @Desc: Board and Decor messages for each monument
     * @Requires: Tag->Board, Tag->BlueBanner, Tag->RedBanner
     * Parameters:
     * -----------------------------
     * @[type]: You must use the tags as tag names!
     * @[mapName]: World Label Name! [field/school]
     */

    private void UpdateEnvironmentMessages(string mapName, string type)
    {
        //First execution
        GameObject[] boards = GameObject.FindGameObjectsWithTag(type);
        Debug.Log(boards.Length);
        if (boards.Length > 0)
        {
            // Keys are 1-based and follow the array order, e.g. two Board objects in "main" get
            // "mainBoard1" and "mainBoard2".
            for (int i = 1; i <= boards.Length; i++)
            {
                boards[i - 1].BroadcastMessage("SetText", mapName + type + i.ToString());
            }
        }
    }
}
