/*
 * Holds a list of scene actors and hides all of them at start. Its helpers show an actor and play
 * its animation, or hide it, by matching name. LevelOver ends the mini-game.
 */
using UnityEngine;

public class SetupController : MonoBehaviour {
	public GameObject[] actors;
	
	// Use this for initialization
	void Start () {
		// hide all actors
		foreach(GameObject actor in actors){
			actor.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void HideAll(){
		foreach(GameObject actor in actors){
			actor.SetActiveRecursively(false);
		}
	}
	
	private void Activate(string name){
		foreach(GameObject actor in actors){
			if(actor.name==name){
				actor.SetActiveRecursively(true);
				actor.animation.Play();
			}
		}
	}
	
	private void Deactivate(string name){
		foreach(GameObject actor in actors){
			if(actor.name==name){
				actor.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// A score at or above OneStarScore counts as a win. Setting the time scale to 0 freezes
	/// physics and scaled timers.
	/// </summary>
	private void LevelOver() {
		Debug.Log("LevelOver");
		bool won=false;
		if(CurrentMiniGame.Score>=MiniGameScoreHandler.OneStarScore) {
			won=true;
		}
		CurrentMiniGame.Won = won;
		CurrentMiniGame.Finished = true;
		Time.timeScale=0;
	}
}
