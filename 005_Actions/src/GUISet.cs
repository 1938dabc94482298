/*
 * Builds the GUI for the scene that has just loaded by loading prefabs from Resources/GUIPrefabs
 * by name and spawning them. Awake records the scene in GUI_Manager's history. Start reads the
 * prefab names that GUI_Manager holds, which GUISetup fills, and stores each spawned object in a
 * GUI_Manager field so other code can reach it.
 */
using UnityEngine;
using System;

public class GUISet : MonoBehaviour
{
    string sceneName;
	/// <summary>
	/// Y coordinate for the next spawned GUI. Each spawn adds 100, so the ten objects in a map
	/// scene sit at y = 2000, 2100, ... 2900.
	/// </summary>
	float pos = 2000;
    void Awake()
    {
        sceneName = Application.loadedLevelName;
        // Leaving the share scene does not overwrite PreviousScene, so Back from the next scene
        // returns to the scene before the share screen.
        if(GUI_Manager.CurrentScene != SceneDatabase.ShareScene)
            GUI_Manager.PreviousScene = GUI_Manager.CurrentScene;
        GUI_Manager.CurrentScene = sceneName;
        SceneDatabase.CurrentScene = sceneName;
        Debug.Log(sceneName);

        
    }

    // Use this for initialization
    void Start()
    {
        // The main menu gets nothing from here, not even the common controls below.
        if (sceneName == SceneDatabase.MainMenuScene)
            return;
        else if (sceneName == SceneDatabase.CharacterSelectionScene || sceneName == SceneDatabase.ShareScene || sceneName == SceneDatabase.LeaderboardScene || SceneDatabase.comicScenes.Contains(sceneName))
            instantiateObject(GUI_Manager.SceneGUI[sceneName]);

        
        else if (sceneName == SceneDatabase.MapSelectionScene)
            GUI_Manager.MapSelectionGUIGO = instantiateObject(GUI_Manager.MapSelectionGUI);

        else
        {
            
            // Map scenes get the full in-game set, and each object is put in its starting state at
            // once by a message or by deactivation. Any other scene not listed above still gets
            // dialogue and common controls.
            if (sceneName == SceneDatabase.Map1Scene || sceneName == SceneDatabase.Map2Scene||sceneName == SceneDatabase.Map3Scene)
            {
                GUI_Manager.MapGUIGO = instantiateObject(GUI_Manager.MapGUI);
                GUI_Manager.MapGUIGO.SendMessage("Setup", SendMessageOptions.DontRequireReceiver);
                GUI_Manager.StoreGUIGO = instantiateObject(GUI_Manager.StoreGUI);
                GUI_Manager.StoreGUIGO.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
                GUI_Manager.TreasureGUIGO = instantiateObject(GUI_Manager.TreasureGUI);
                GUI_Manager.TreasureRewardGUIGO = instantiateObject(GUI_Manager.TreasureRewardGUI);
                GUI_Manager.TreasureCollectedPieceGUIGO = instantiateObject(GUI_Manager.TreasureCollectedPieceGUI);
                GUI_Manager.TreasureCollectedPieceGUIGO.SetActiveRecursively(false);
                GUI_Manager.QuestGUIGO = instantiateObject(GUI_Manager.QuestGUI);
                GUI_Manager.QuestGUIGO.SendMessage("Minimize", SendMessageOptions.DontRequireReceiver);
                GUI_Manager.Effects_GUIGO = instantiateObject(GUI_Manager.Effects_GUI);
                GUI_Manager.Effects_GUIGO.SendMessage("Setup", SendMessageOptions.DontRequireReceiver);
                GUI_Manager.MapSelectionGUIGO = instantiateObject(GUI_Manager.MapSelectionGUI);
                GUI_Manager.MapSelectionGUIGO.SetActiveRecursively(false);
            }

            GUI_Manager.DialogueGUIGO = instantiateObject(GUI_Manager.DialogueGUI);
            GUI_Manager.DialogueGUIGO.SendMessage("Minimize", SendMessageOptions.DontRequireReceiver);
        }

        if (sceneName != SceneDatabase.MainMenuScene)
        {
            GUI_Manager.CommonControlsGUIGO = instantiateObject(GUI_Manager.CommonControlsGUI);
            GUI_Manager.CommonControlsGUIGO.SendMessage("Setup", SendMessageOptions.DontRequireReceiver);

            
        }
    }

     GameObject instantiateObject(string obj)
    {
        GameObject prefab = Resources.Load("GUIPrefabs/" + obj) as GameObject;
        // A missing prefab yields null and leaves pos unchanged.
        if (prefab == null) return null;
        GameObject gameObject = (GameObject)Instantiate(prefab, new Vector3 (0,pos,0), Quaternion.identity);
        pos += 100;
        return gameObject;
        
    }
    
}
