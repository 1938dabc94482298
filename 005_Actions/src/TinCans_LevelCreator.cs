/*
 * Sets lives from the level options and spawns the level group for LevelIndex at this transform.
 * An index past the array spawns nothing.
 */
using System;
using UnityEngine;

public class TinCans_LevelCreator : MonoBehaviour {
	public UnityEngine.Object[] LevelGroups;
	// Use this for initialization
	void Start () {
		CurrentMiniGame.Lives = int.Parse(CurrentMiniGame.CurrentLevel.levelOpts); 
		if(CurrentMiniGame.LevelIndex < LevelGroups.Length) {
			Instantiate(LevelGroups[CurrentMiniGame.LevelIndex], transform.position, transform.rotation);
		}
		
	}
}
