/*
 * Keeps a serialized array of audio clips, each with its own volume modifier, and picks one entry
 * at random.
 */
using UnityEngine;

public class CollisionSoundEffect : MonoBehaviour {

	[System.Serializable]
	public class AudioClips{
		public AudioClip audioClip;
		public float volumeModifier = 1.0f;
	}
	
	public AudioClips[] audioClips = new AudioClips[1];
	
	public AudioClips getAudioRandClip(){
		if(this.audioClips.Length == 0){
			return null;
		}
		
		// The integer Random.Range excludes its maximum, so the index runs from 0 to Length-1. An
		// entry with no clip yields null.
		int randPlay = Random.Range(0,this.audioClips.Length);
		if(this.audioClips[randPlay].audioClip == null){
			return null;
		}else{
			return this.audioClips[randPlay];
		}
	}
}
