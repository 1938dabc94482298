/*
 * On start, asks the scene's LanguageManager, if there is one, to switch to "AR" through
 * SendMessage.
 */
using UnityEngine;

public class SetComicLanguage : MonoBehaviour {
    void Start () {
        LanguageManager lm = GameObject.FindObjectOfType(typeof(LanguageManager)) as LanguageManager;
        if(lm)
        {
            lm.SendMessage("SwitchLanguage", "AR", SendMessageOptions.DontRequireReceiver);
        }
	}
}
