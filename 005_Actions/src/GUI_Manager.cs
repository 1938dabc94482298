/*
 * Global state shared by the GUI scripts: scene history, a scene-to-prefab-name table, pairs of
 * prefab-name strings and spawned GameObject fields, and screen size. GUISetup writes the names
 * and screen size. GUISet spawns objects from those names and stores them in the GameObject
 * fields. The static helpers use this state to pass treasure controls to the map GUI and to
 * navigate back a scene.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GUI_Manager
{
    //Scene Database
   public static string CurrentScene;
   public static string PreviousScene;
   public static string SceneToBeLoaded;
   /// <summary>
   /// Filled by GUISetup.AddToSceneGUI. Keys are scene names and values are prefab names under
   /// Resources/GUIPrefabs.
   /// </summary>
   public static Dictionary<string, string> SceneGUI = new Dictionary<string,string>();
    //GUI Objects --------------
   //menu
   public static string MenuGUI;
   public static GameObject MenuGUIGO;

   //map 
   public static string MapGUI;
   public static GameObject MapGUIGO;
   //controls 
   public static string ControlsGUI;
   public static GameObject ControlsGUIGO;

   //login GUI
   public static string LoginGUI;
   public static GameObject LoginGUIGO;

   //Credits GUI
   public static string CreditsGUI;
   public static GameObject CreditsGUIGO;

   //MapSelection GUI
    public static string MapSelectionGUI;
    public static GameObject MapSelectionGUIGO;

   //CharacterSelection GUI
    public static string CharacterSelectionGUI;
    public static GameObject CharacterSelectionGUIGO;

    //Comic GUI
    public static string ComicGUI;
    public static GameObject ComicGUIGO;

    //MiniGameLevels GUI
    public static string MiniGameLevelsGUI;
    public static GameObject MiniGameLevelsGUIGO;

    //Common Controls GUI
    public static string CommonControlsGUI;
    public static GameObject CommonControlsGUIGO;

    //Treasure GUI
    public static string TreasureGUI;
    public static GameObject TreasureGUIGO;
    public static string TreasureCollectedPieceGUI;
    public static GameObject TreasureCollectedPieceGUIGO;
    public static string TreasureRewardGUI;
    public static GameObject TreasureRewardGUIGO;

    //Store GUI
    public static string StoreGUI;
    public static GameObject StoreGUIGO;

    //QuestGUI
    public static string QuestGUI;
    public static GameObject QuestGUIGO;

    //MoneyLabel
    public static string MoneyLabel;
    public static GameObject MoneyLabelGO;

    //DialogueGUI
    public static string DialogueGUI;
    public static GameObject DialogueGUIGO;

    //Effects GUI
    public static string Effects_GUI;
    public static GameObject Effects_GUIGO;

    public static GameObject SceneLoader;

    //js scripts
    public static GameObject GUILoader;

    //share
    public static string ShareGUI;
    public static GameObject ShareGUIGO;

    //leader board
    public static string LeaderboardGUI;
    public static GameObject LeaderboardGUIGO;

    //Screen Dimentions
    public static int ScreenWidth;
    public static int ScreenHeight;
    public static int ScreenAspectRatio;
    public static MapGUI Map_GUI;

    public static void ScreenSetup(int[] ScreenDimentions)
    {
        ScreenWidth = ScreenDimentions[0];
        ScreenHeight = ScreenDimentions[1];
        // Integer division truncates: 1920 by 1080 gives 1, 1080 by 1920 gives 0, and a height of
        // 0 throws DivideByZeroException.
        ScreenAspectRatio = ScreenWidth/ScreenHeight;

    }

    public static Vector2 DeadZone()
    {
        // Mixes the stored ScreenWidth with the live Screen.height. Both divisions are integer, so
        // a 1920 by 1080 screen gives (192, 216).
        return new Vector2(ScreenWidth/10,Screen.height/5);
    }

    public static void SetTreasureChestControls(bool state)
    {
        // Skips the call while Map_GUI is unset, so these helpers can be called from scenes that
        // have no map GUI.
        if (Map_GUI)
            Map_GUI.SetTreasureChestControls(state);
    }
	public static void SetBuriedTreasureControls(bool state)
    {
		if (Map_GUI)
			Map_GUI.SetBuriedTreasureControls(state);
    }

    public static void Back()
    {
        // Banks a nonzero score from an unfinished mini game once. Zeroing the score and setting
        // Finished stop a second Back from paying it again.
        if (CurrentMiniGame.Score != 0 && CurrentMiniGame.Finished != true)
        {
            PlayerPrefsAll.CollectMoney(CurrentMiniGame.Score);
            CurrentMiniGame.Score = 0;
            CurrentMiniGame.Finished = true;
        }

        string _PreviousScene = PreviousScene;

        // On iPhone and Android the target scene is stored in SceneToBeLoaded and the scene named
        // EmptyScene is loaded instead. Other platforms load the previous scene directly.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            SceneToBeLoaded = _PreviousScene;
            _PreviousScene = "EmptyScene";
        }

        ProgressLoadingLevel.loadLevel(_PreviousScene, false);
    }

    

}
