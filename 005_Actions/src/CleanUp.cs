/*
 * Unloads unreferenced assets when this component starts in a scene.
 */
using UnityEngine;

public class CleanUp : MonoBehaviour {
    void Start()
    {
        Resources.UnloadUnusedAssets();
    }

}
