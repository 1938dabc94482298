/*
 * Hands its finish button to the scene's StoryManager and hides the button, repeating this
 * whenever it is enabled. Replay restores normal time and reloads the current level.
 */
using UnityEngine;

public class ComicFinishedGUI : MonoBehaviour
{

    public GameObject ComicsFinishButton;
	void Awake () 
	{
        StoryManager script = (StoryManager)FindObjectOfType(typeof(StoryManager));
        if (script)
        {
            script.StoryFinishGUI = ComicsFinishButton;
        }
        if (ComicsFinishButton)
        {
            ComicsFinishButton.SetActiveRecursively(false);
        }
	}

    private void OnEnable()
    {
        Awake();
    }

    private void Replay()
    {
        Time.timeScale = 1;
        ProgressLoadingLevel.loadLevel(Application.loadedLevelName,false);
    }
}
