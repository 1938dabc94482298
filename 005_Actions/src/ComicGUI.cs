/*
 * Pauses or resumes by setting the global time scale, and reloads this level or loads
 * "Map_Selection".
 */
using UnityEngine;

public class ComicGUI : MonoBehaviour
{
	void Pause()
	{
		Time.timeScale = 0;
	}
	
	void Resume()
	{
		Time.timeScale = 1;
	}

    private void Replay()
    {
        ProgressLoadingLevel.loadLevel(Application.loadedLevelName, false);
    }

	void Skip()
	{
        ProgressLoadingLevel.loadLevel("Map_Selection", false);
	}
}
