/*
 * Spawns one level group, picked by a stored one-based level number, at this object's position on
 * Awake.
 */
using UnityEngine;

public class Destroyer_LevelManager : MonoBehaviour
{
    public Object[] LevelGroups;

    private void Awake()
    {
        int currentLevel = ProfilePrefs.GetInt(MiniGameScoreHandler.Destroyer + "_LevelOptsInt") - 1;
        // A stored 0 maps to index 0.
        currentLevel = Mathf.Max(0, currentLevel);
        if (currentLevel < LevelGroups.Length)
        {
            Instantiate(LevelGroups[currentLevel], transform.position, transform.rotation);
        }

    }
}
