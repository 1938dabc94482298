/*
 * Runs on Awake to fill GUI_Manager's static state from this component's inspector fields. It sets
 * the screen size, registers this GameObject as GUI and scene loader, copies each GUI prefab name,
 * and builds the scene-name to prefab-name table that GUISet.Start reads to pick a scene's GUI.
 * The names are paths under Resources/GUIPrefabs, which is where GUISet loads them from. Because
 * GUI_Manager is static, these values last across scene changes until another GUISetup overwrites
 * them.
 */
using UnityEngine;

public class GUISetup : MonoBehaviour
{
    /// <summary>
    /// Prefab names set in the inspector. Awake copies each one into the GUI_Manager field with the
    /// matching name.
    /// </summary>
    public string MenuGUI;
    public string MapGUI;
    public string MapSelectionGUI;
    public string CharacterSelectionGUI;
    public string ComicGUI;
    public string CommonControlsGUI;
    public string TreasureGUI;
    public string TreasureRewardGUI;
    public string TreasureCollectedPieceGUI;
    public string StoreGUI;
    public string QuestGUI;
    public string EffectsGUI;
    public string DialogueGUI;
    public string ShareGUI;
    public string LeaderboardGUI;


    
    void Awake()
    {
        //Get the Screen Dimentions
        int width = Screen.width;
        // Screen size is read only once here, so later resolution changes do not reach
        // GUI_Manager's stored width and height.
        int height = Screen.height;

        //Set Screen Height and Width
        GUI_Manager.ScreenSetup(new int[]{width,height});
        //Assign Scripts Transform
        GUI_Manager.GUILoader = gameObject;
        GUI_Manager.SceneLoader = gameObject;
        //Assign GUI Scene object variables
        GUI_Manager.MenuGUI = MenuGUI;
        GUI_Manager.MapGUI = MapGUI;
        GUI_Manager.MapSelectionGUI = MapSelectionGUI;
        GUI_Manager.CharacterSelectionGUI = CharacterSelectionGUI;
        GUI_Manager.ComicGUI = ComicGUI;
        GUI_Manager.CommonControlsGUI = CommonControlsGUI;
        GUI_Manager.TreasureGUI = TreasureGUI;
        GUI_Manager.StoreGUI = StoreGUI;
        GUI_Manager.QuestGUI = QuestGUI;
        GUI_Manager.Effects_GUI = EffectsGUI;
        GUI_Manager.DialogueGUI = DialogueGUI;
        GUI_Manager.TreasureRewardGUI = TreasureRewardGUI;
        GUI_Manager.TreasureCollectedPieceGUI = TreasureCollectedPieceGUI;
        GUI_Manager.ShareGUI = ShareGUI;
        GUI_Manager.LeaderboardGUI = LeaderboardGUI;
        //Assign scene and our respective game object prefab
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.MainMenu], GUI_Manager.MenuGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.MapSelection], GUI_Manager.MapSelectionGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.CharacterSelection], GUI_Manager.CharacterSelectionGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Map1], GUI_Manager.MapGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Map2], GUI_Manager.MapGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Map3], GUI_Manager.MapGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part01_Boys], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part02_Boys], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part03_Boys], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part04_Boys], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part01_Girls], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part02_Girls], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part03_Girls], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part04_Girls], GUI_Manager.ComicGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Share], GUI_Manager.ShareGUI);
            AddToSceneGUI(SceneDatabase.SceneNames[SceneDatabase.Scenes.Leaderboard], GUI_Manager.LeaderboardGUI);
    }

    /// <summary>
    /// Replaces any existing entry, so a second run of Awake, such as another GUISetup in a later
    /// scene, updates the table instead of Dictionary.Add throwing ArgumentException on the
    /// duplicate key.
    /// </summary>
    void AddToSceneGUI(string sceneName, string sceneGUI)
    {
        if (GUI_Manager.SceneGUI.ContainsKey(sceneName))
        {
            GUI_Manager.SceneGUI.Remove(sceneName);
        }
            GUI_Manager.SceneGUI.Add(sceneName, sceneGUI);
    }

}
