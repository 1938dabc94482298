/*
 * Spawns a random unlocked enemy type at the right edge, at a random height between the Top and
 * Bottom markers, and reschedules itself while the game is playing.
 */
using UnityEngine;

public class AirSide_EnemySpawner : MonoBehaviour 
{
	public Object[] Enemies;
	private int enemyRange;
	public Transform Top;
	public Transform Bottom;
	private Vector3 TopPos;
	private Vector3 BottomPos;
	
	void Start () 
	{
		int levelIndex = ProfilePrefs.GetInt(MiniGameScoreHandler.AirSideScroller + "_LevelIndex");
		// This is integer math: 10 levels, 5 enemy types and level index 1 unlock types 0 and 1,
		// and higher indexes cap at all types.
		enemyRange = Mathf.Min((int)(AirSide_Manager.NumberOfLevels / Enemies.Length) * levelIndex, Enemies.Length);
		
		TopPos = Top.position;
		BottomPos = Bottom.position;
		
		SpawnEnemies();
	}

    void SpawnEnemies()
    {
		if(AirSide_Manager.GameState == AirSide_Manager.AirSide_GameStates.Playing)
		{
			int enemyIndex = Random.Range(0, enemyRange);
			if( enemyIndex< Enemies.Length) {
	        	Instantiate(
				                Enemies[enemyIndex], 
				                new Vector3(TopPos.x, Random.Range(BottomPos.y, TopPos.y), TopPos.z), 
				                Quaternion.identity
				            );
			}
			// With EnemySpawnRate between 5 and 40, the delay is 2 to 0.25 seconds. Once play
			// stops, no new spawn is scheduled.
			Invoke("SpawnEnemies", 10 / AirSide_Manager.EnemySpawnRate);
		}
    }
}
