/*
 * Runs the match: each frame it publishes both point totals to CurrentMiniGame, then turns the
 * goal flags on the Sphere's maxRigidBodyVelocity into points and clears them. It respawns both
 * paddles when "Player(Clone)" is missing and finishes the match once either side reaches 10.
 */
using System;
using UnityEngine;

[Serializable]
public class singlePlayerMenager : MonoBehaviour
{
	 public string GameMenuSceneName;
	public GameObject PlayerPrefab;

	public GameObject AIPrefab;

	public GameObject WinObject;

	public GameObject LoseObject;

	public int pointAI;

	public int pointPlayer;

	public int playToWins;

	public int gameover;

	public float gameoverAt;

   

   
	public virtual void Update()
	{
		
		Application.targetFrameRate = 60;
		GameObject _playerobj;
		GameObject _aiobj;
		GameObject _themaincontrl;
		_playerobj = GameObject.Find("Player(Clone)");
		_aiobj = GameObject.Find("AI(Clone)");
		_themaincontrl = GameObject.Find("Sphere");
		// Publishing happens before this frame's flags are counted, so a new point reaches
		// CurrentMiniGame one frame later.
		CurrentMiniGame.Score = pointPlayer;	
		CurrentMiniGame.PlayerPoints = pointPlayer;
		CurrentMiniGame.OpponentPoints = pointAI;
			
		if(_themaincontrl != null){
			// The Sphere must carry maxRigidBodyVelocity, or reading its flags fails.
			maxRigidBodyVelocity _mx_controls = (maxRigidBodyVelocity)_themaincontrl.GetComponent(typeof(maxRigidBodyVelocity));
			if(_mx_controls.AiP){
				pointAI++;
				_mx_controls.AiP = false;
			}
			
			if(_mx_controls.PlayerP){
				pointPlayer++;
				_mx_controls.PlayerP = false;
			}
			
			// Only the player clone is checked, and both prefabs are spawned whenever it is
			// absent.
			if(_playerobj == null){
				GameObject _plyr = (GameObject)Instantiate(
				PlayerPrefab,
				new Vector3(1.20173f,- 0.6184071f,0.3f),
				Quaternion.identity);
			
				GameObject _ai = (GameObject)Instantiate(
				AIPrefab,
				new Vector3(1.20173f,- 0.6184071f,4.72928f),
				Quaternion.identity);
			}
				
				// if the player reaches 10 game finished
			if(pointPlayer >= 10)
				finishLevel( true );
			else if(pointAI >= 10)
				finishLevel( false );
				
			}
		}
	
	
    
	
	/// <summary>
	/// Only sets the shared flags; Update calls it again on every frame once a side has 10 points.
	/// </summary>
	public virtual void finishLevel(bool didWin)
	{
		CurrentMiniGame.Won = didWin;
		CurrentMiniGame.Finished = true;
		
	}
	
	public virtual void Main()
	{
	}
	
}
