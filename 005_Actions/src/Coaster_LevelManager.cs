/*
 * At Start, reads the stored roller coaster level index and sets the shared Coaster_Manager
 * animation speed to half of it. It then gathers and shuffles the child spawn points of
 * SpawnPointsParent and puts the shared game state into Waiting.
 */
using UnityEngine;
using System.Collections.Generic;

public class Coaster_LevelManager: MonoBehaviour {
	
	List<Object> SpawnList = new List<Object>();
	public int NumberOfLevels;
	int LevelIndex;
	public Transform SpawnPointsParent;
	public Object[] ToCollect;
	public Object[] ToAvoid;
	
	void Start () {		
		LevelIndex = ProfilePrefs.GetInt(MiniGameScoreHandler.RollerCoaster+"_LevelIndex");
		// For example, level 0 gives speed 0 and level 2 gives 1.0.
		Coaster_Manager.AnimationSpeed = (0.5f * LevelIndex );
		SpawnCoasterElements();
		Coaster_Manager.GameState = Coaster_Manager.GameStates.Waiting;
	}
	void SpawnCoasterElements(){
		Transform[] spawnPoints = listChildrenTransforms(SpawnPointsParent);
		ShufflePoints(spawnPoints);
		// Scales the hazard share with the level. With 20 points at level 2 of 4, this is 20*2/8 =
		// 5. Integer division rounds down, and a NumberOfLevels of 0 divides by zero.
		int AvoidCount = spawnPoints.Length*LevelIndex/(NumberOfLevels*2);
	}
	Transform[] listChildrenTransforms(Transform parent){
		if (parent != null) {
			int childCount = parent.childCount;
			Transform[] listArray = new Transform[childCount];
			for (int i = 0; i < childCount; i++) {
				listArray[i] = parent.GetChild(i);
			}
			return listArray;
		}else{
			return new Transform[0];
		}
	}
	void ShufflePoints(Transform[] points){
		System.Random rng = new System.Random();
		
		int n = points.Length;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			Transform value = points[k];
			points[k] = points[n];
			points[n] = value;
		}
	}
}
