using UnityEngine;

public class SetGameScale : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1.0f;
        Screen.showCursor = true;
        Screen.lockCursor = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (Screen.showCursor == false) // cursor
        {
            Screen.showCursor = true;
        }
        if (Screen.lockCursor == true)
        {
            Screen.lockCursor = false;
        }

    }
}
