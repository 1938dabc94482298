/*
 * Turns the Scene enum set on a button into a scene load, with the name coming from
 * SceneDatabase.SceneNames. Special cases cover the comic, which is chosen by the current player
 * character, reloading the current level, and the three maps. Entering a different map saves its
 * start position, resets the reward generators and spends one ticket. On iPhone and Android the
 * load goes through EmptyScene, with the real target stored in GUI_Manager.SceneToBeLoaded.
 */
using UnityEngine;
using System.Diagnostics;

public class LoadSceneBtnCmd : MonoBehaviour {
	
	public SceneDatabase.Scenes Scene;
    /// <summary>
    /// Kept between calls, so a Scene missing from SceneNames reuses the name from the previous
    /// press.
    /// </summary>
    private string scene;
	
	void LoadScene() {
		
		if(SceneDatabase.SceneNames.ContainsKey(Scene)){
			scene = SceneDatabase.SceneNames[Scene];
			
			if(scene.Equals(SceneDatabase.CharacterSelectionScene)){
				ShowAd(scene);	
			}
		}
		
        if (Scene == SceneDatabase.Scenes.Comics) {
            if (PlayerPrefsAll.ReadCurrentPlayerName() == "player&camera&Jumper") {
				scene = SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part01_Boys];	
			}
			else if (PlayerPrefsAll.ReadCurrentPlayerName() == "player&camera&Jumper_girl") {
				scene = SceneDatabase.SceneNames[SceneDatabase.Scenes.Comics_Part01_Girls];
			}
        }
        
        else if(Scene == SceneDatabase.Scenes.CurrentScene){
            scene = Application.loadedLevelName;
        }
        
        else if(Scene == SceneDatabase.Scenes.Map1) {
            PlayerPrefsAll.SavePlayerPositionAt(PlayerPrefsAll.Map1StartPosition,PlayerPrefsAll.Map1StartRotation);
            EventUploader.logEvent("MapSelection-Map 1",true);
            // Choosing the map that is already loaded costs nothing and just closes the map
            // selection.
            if (scene != SceneDatabase.CurrentScene) {
                RewardGeneratorsManager.Reset();
                PlayerInventory.UseTicket(1);
            }
            else {
                GUI_Manager.MapGUIGO.SendMessage("DisableMapSelection",SendMessageOptions.DontRequireReceiver);
                return;
            }
         }
        
        else if(Scene == SceneDatabase.Scenes.Map2) {
            PlayerPrefsAll.SavePlayerPositionAt(PlayerPrefsAll.Map2StartPosition,PlayerPrefsAll.Map2StartRotation);
            EventUploader.logEvent("MapSelection-Map 2",true);
            if (scene != SceneDatabase.CurrentScene) {
                RewardGeneratorsManager.Reset();
                PlayerInventory.UseTicket(1);
            }
            else {
                GUI_Manager.MapGUIGO.SendMessage("DisableMapSelection",SendMessageOptions.DontRequireReceiver);
                return;
            }
            
        }
        
        else if(Scene == SceneDatabase.Scenes.Map3) {
            PlayerPrefsAll.SavePlayerPositionAt(PlayerPrefsAll.Map3StartPosition,PlayerPrefsAll.Map3StartRotation);
            EventUploader.logEvent("MapSelection-Map 3",true);
            if (scene!=SceneDatabase.CurrentScene)
            {
                PlayerInventory.UseTicket(1);
                RewardGeneratorsManager.Reset();
            }
            else
            {
                GUI_Manager.MapGUIGO.SendMessage("DisableMapSelection",SendMessageOptions.DontRequireReceiver);
                return;
            }
        }
        
        // An empty name or the Quit entry kills the process instead of loading a scene.
        if (scene == string.Empty || Scene == SceneDatabase.Scenes.Quit) {
            Process.GetCurrentProcess().Kill();
        }
        else {
            
            // The name none means the button does nothing.
            if(scene=="none") { return; }
            
            // Mobile loads pass through EmptyScene first, and the real target waits in
            // GUI_Manager.SceneToBeLoaded.
            if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
				GUI_Manager.SceneToBeLoaded = scene;
                scene = "EmptyScene";
			}
            ProgressLoadingLevel.loadLevel(scene,false);
        }
        
     }
	
	void ShowAd(string scene){
		AdManager.Instance.ShowAd();
			
	}
}
