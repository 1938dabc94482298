using UnityEngine;

public class Map_InitialSetup : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        GetPlayer();
        SetGUI();
    }

    /// <summary>
    /// Gets the player and camera from Resources folder
    /// </summary>
    private void GetPlayer()
    {
        //Replace the Instantiate player and camera according to the player settings
        string playerString = PlayerPrefsAll.ReadCurrentPlayerName();
        // Any other saved name falls back to the Jumper prefab, so only these two Resources paths
        // are ever loaded.
        if (playerString != "player&camera&Jumper_girl" && playerString != "player&camera&Jumper")
            playerString = "player&camera&Jumper";

        Instantiate(Resources.Load(playerString));

    }

    private void SetGUI()
    {
        string mapName = Application.loadedLevelName;
        // Skipped when no SceneLoader exists; DontRequireReceiver avoids an error if nothing
        // handles ShowGUI.
        if (GUI_Manager.SceneLoader)
        {
            GUI_Manager.SceneLoader.SendMessage("ShowGUI", mapName, SendMessageOptions.DontRequireReceiver);
        }
    }
}
