/*
 * Frees unused assets, then loads the scene stored in GUI_Manager.SceneToBeLoaded.
 */
using UnityEngine;

public class LoadSceneAfterEmptyScene : MonoBehaviour {

	void Start () {
		Resources.UnloadUnusedAssets();
        ProgressLoadingLevel.loadLevel(GUI_Manager.SceneToBeLoaded,false);
	}
}
