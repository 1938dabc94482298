/*
 * Plays the collision clip on hits at volume 0.7, then 0.4, then 0.2, and then stays silent,
 * unless the shared volumeUp flag resets the count to zero on each hit.
 */
using UnityEngine;

[System.Serializable]
public class Match3Newballsound : MonoBehaviour
{
	
	public AudioClip collisionSound;
	
	private byte play;
	
	public static bool volumeUp;
	
	void  Start (){
		volumeUp = false;
	}
	
	//If ball hit somethink, that have collider with isTrigger = off
	void OnCollisionEnter()
	{	
		if(volumeUp) play = 0;		
		audio.clip = collisionSound;
		if(play == 1) audio.volume = 0.4f;
		else if(play == 2) audio.volume = 0.2f;
		else if(play == 0) audio.volume = 0.7f;
		else play = 5;
		if(!audio.isPlaying && play <= 2){
			play += 1;
			audio.Play();
		}
		
	}
	
}
