/*
 * Sets lives from the current level's option string and spawns that level's prefab group when the
 * index is within range.
 */
using UnityEngine;

public class AngryUnity_LevelCreator : MonoBehaviour {
	public UnityEngine.Object[] LevelGroups;
	
	void Awake () 
	{
		CurrentMiniGame.Lives = int.Parse(CurrentMiniGame.CurrentLevel.levelOpts);	
		int lvlIndex = CurrentMiniGame.LevelIndex;
		if(lvlIndex < LevelGroups.Length) {
			Instantiate(LevelGroups[lvlIndex], transform.position, transform.rotation);
		}
	}
}
