/*
 * Turns a GUIText into a button whose label picks the action. "Restart" reloads the current level,
 * "Pause" freezes time and relabels itself "Paused", and "Paused" resumes and switches back.
 * Labels are compared in lower case.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newrestart : MonoBehaviour
{
    public AudioClip restartSound;

    public Match3Newrestart()
    {
    }

    public virtual void OnMouseDown1()
    {
        if (guiText.text.ToLower() == "restart")
        {
            Camera.mainCamera.audio.PlayOneShot(restartSound);
            Debug.Log("Restart");
            // Time scale persists across level loads, so it is reset here in case the game is
            // paused at 0.
            Time.timeScale = 1;
            ProgressLoadingLevel.loadLevel(Application.loadedLevel);    
        }

        else if (guiText.text.ToLower() == "pause")
        {
            guiText.text = "Paused";
            Time.timeScale = 0;
        }

        else if (guiText.text.ToLower() == "paused")
        {
            guiText.text = "Pause";
            Time.timeScale = 1;
        }
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if ((guiText as GUIElement).GetScreenRect().Contains(Input.mousePosition))
            {
            }
        }
    }
}
