/*
 * Spawns the level prefab chosen by the saved KillRed level option and stores that level's red
 * count in ProfilePrefs.
 */
using UnityEngine;

public class KillRed_LevelManager : MonoBehaviour 
{
	[System.Serializable]
	public class LevelGroup
	{
		public Object LevelPrefab;
		public int reds = 1;
	}
	
	public LevelGroup[] Levels; 
	
	void Awake()
	{
		// The stored option is one-based: 1 selects Levels[0], and 0 or less is clamped to index
		// 0.
		int levelIndex = ProfilePrefs.GetInt(MiniGameScoreHandler.KillRed + "_LevelOptsInt") - 1;
		levelIndex = Mathf.Max(0,levelIndex);
		
		// An index past the array end spawns nothing and leaves redCount unchanged.
		if (levelIndex<Levels.Length)
		{
			ProfilePrefs.SetInt("redCount", Levels[levelIndex].reds);
			
			Instantiate(Levels[levelIndex].LevelPrefab, transform.position, transform.rotation);
		}
	}
}
