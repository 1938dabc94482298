/*
 * Shows a single level setup and hides the others. The setup name comes from the stored level
 * options, or from defaultSetup when that is set, and the matching setup also has its animation
 * played.
 */
using UnityEngine;
using System;

public class GameController : MonoBehaviour {
	public string defaultSetup;
	public GameObject[] setups;

	// Use this for initialization
	void Start () {
		string levelOpts=ProfilePrefs.GetString("TouchDiverGame_LevelOpts");
		CurrentMiniGame.PlayerPoints=ProfilePrefs.GetInt(  MiniGameScoreHandler.TouchDiverGame+"_LevelIndex")+1;
		if(defaultSetup!=String.Empty) {
			levelOpts=defaultSetup;
		} 
		bool found=false;
		//hide everything
			foreach(GameObject setup in setups){
				if(setup.name==levelOpts){
					setup.SetActiveRecursively(true);
					setup.animation.Play();
					found=true;
				} else {
				setup.SetActiveRecursively(false);
				}
			}
			// With no match, the "OneLevel" setup is tried the same way. If that is missing too,
			// every setup stays hidden.
			if(!found){
				levelOpts="OneLevel";
				foreach(GameObject setup in setups){
					if(setup.name==levelOpts){
						setup.SetActiveRecursively(true);
						setup.animation.Play();
						found=true;
					} else {
						setup.SetActiveRecursively(false);
					}
				}
			}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
