/*
 * Places Count random prefabs once at Start, with Count defaulting to 20 when left at 0. The
 * children of SpawnPointsParent are collected and shuffled in place, and the first Count of them
 * are used, so each prefab lands on a distinct point.
 */
using UnityEngine;
public class CoasterSpawner : MonoBehaviour {
	
	public Object[] Collectables;
	public int Count;
	public GameObject SpawnPointsParent;
	Transform[] SpawnPoints;
	
	void Start () {
		if(Count == 0){
			Count = 20;
		}
		SpawnPoints = listChildrenTransforms(SpawnPointsParent);
		ShufflePoints(SpawnPoints);
		SpawnObjects();
	}
	void SpawnObjects(){
		if(Collectables.Length == 0){
			return;
		}
		// SpawnPoints is indexed by i, so Count must not exceed the number of child spawn points.
		for (int i = 0; i < Count; i++) {
			int randomIndex = UnityEngine.Random.Range(0,Collectables.Length);
			Instantiate(Collectables[randomIndex], SpawnPoints[i].position, SpawnPoints[i].rotation);
		}
	}
	Transform[] listChildrenTransforms(GameObject parent){
		if (parent != null) {
			int childCount = parent.transform.childCount;
			Transform[] listArray = new Transform[childCount];
			for (int i = 0; i < childCount; i++) {
				listArray[i] = parent.transform.GetChild(i);
			}
			return listArray;
		}else{
			return new Transform[0];
		}
	}
	void ShufflePoints(Transform[] points){
		System.Random rng = new System.Random();
		
		int n = points.Length;
		// Fisher–Yates shuffle: n walks down from the last index, and each slot is swapped with a
		// random slot at or below it.
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			Transform value = points[k];
			points[k] = points[n];
			points[n] = value;
		}
	}
}
