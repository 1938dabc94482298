/*
 * Registers one user action per token, named category, underscore, token, when the object starts.
 */
using UnityEngine;

public class PrefsDefaults : MonoBehaviour {
    public string category;
    public string[] tokins;

    private void Start() {
        foreach (var tokin in tokins) {
            UserActions.RegisterAction(category + "_" + tokin);
        }
    }

    private void Update() { }
}
