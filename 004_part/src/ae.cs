using UnityEngine;
using System.Collections;

[System.Serializable]
public class ae : MonoBehaviour
{
	
public GUITexture  nextlevel ; // - guitexture of Cleared Level
public GUITexture  congratulations ; // - guitexture of Congratulations
public GUITexture  failed ; // - guitexture of Level failed
public AudioClip  levelClear ; // - sound when level cleared
public AudioClip  levelFailed ; // - sound when level failed
public GameObject  fallEffect ; // - this is the destroy effect for red when it enters hole

private bool  Failed ; // - boolean for final level state

void  Awake (){
    Failed = false;
}

IEnumerator  OnTriggerEnter ( Collider  @object  ){
	
    // Any "good" ball in the hole ends the level as lost straight away.
    if (  @object.gameObject.tag == "good"  )  {  // - if a ball hit the hole
        Failed = true;      // - :(
        audio.Stop();
        audio.clip = levelFailed;
        audio.Play();
        click.turnOn = false;   // - :(
        CurrentMiniGame.Won = false;
        CurrentMiniGame.Finished = true;
    }
	
    // After a loss, further "bad" balls no longer count toward a win.
    if (  @object.gameObject.tag == "bad" && !Failed  )  {  // - if a red hit the hole
        if(fallEffect)
            Destroy((GameObject)Instantiate(fallEffect, GameObject.Find("Cube").transform.position, GameObject.Find("Cube").transform.rotation),2f);
        
        int LevelIndex  = ProfilePrefs.GetInt(MiniGameScoreHandler.KillRed+"_LevelOptsInt")-1 ;
        LevelIndex = Mathf.Max(0, LevelIndex);
        
        var reds  = ProfilePrefs.GetInt("redCount",1) ;
        // Each red that falls in lowers the saved remaining count, which is clamped so it never
        // goes below 0.
        reds = Mathf.Max(0, reds-1);
        
        ProfilePrefs.SetInt("redCount", reds);
        
        print ("Level : "+LevelIndex+ " No of Reds :"+reds);
        
        // Waits 1.2 seconds after the last red before declaring the win.
        if (reds == 0){  // - if all reds entered the hole
            Failed = false;
            print("win");
            yield return new WaitForSeconds(1.2f);
            audio.PlayOneShot(levelClear);
            click.turnOn = false;
            CurrentMiniGame.Won = !Failed;
            CurrentMiniGame.Finished = true;
        }
    }
    Destroy(  @object.gameObject);
}
}
