/*
 * Holds one dialog entry's text, image, voice and follow-up IDs; Start fills an empty name from
 * the GameObject's name.
 */
using UnityEngine;

public class DialogInfo : MonoBehaviour {
    public string name;
    public string desc;
    public string player;
    public string image;
    public AudioClip voice;
    public string nextDialogID;
    public string nextScene;

    // Use this for initialization
    void Start () 
    {
        if(name == "")
        {
            name = this.gameObject.name;
        }
    }
}
