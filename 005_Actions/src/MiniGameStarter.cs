/*
 * Loads the chosen mini-game scene when StartMiniGame runs; on Android or the iPhone player it
 * stores that name in GUI_Manager.SceneToBeLoaded and loads EmptyScene instead.
 */
using UnityEngine;

public class MiniGameStarter : MonoBehaviour {
	public string SceneName;
	public bool HasMobileSpecificScene;
	public string MobileSceneName;
	
	private string miniGameSceneName;
	
	void Start(){
		setSceneName();
	}
	
	void setSceneName() {
		miniGameSceneName = SceneName;
		// The flag alone picks MobileSceneName, on any platform.
		if (HasMobileSpecificScene) {
			miniGameSceneName = MobileSceneName;
		}
	}
	
	void StartMiniGame(){
		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer) {
			GUI_Manager.SceneToBeLoaded = miniGameSceneName;
			miniGameSceneName = "EmptyScene";
		}
		ProgressLoadingLevel.loadLevel(miniGameSceneName, false);
	}
	
}
