/*
 * Plays one team channel's movie and audio only while the drag camera reports looking at it. Start
 * puts the movie in a paused state and the audio playing muted, so Update only has to toggle pause
 * and mute. A non-looping clip that has stopped asks the channel manager to hide this channel.
 * Attention and Prev are plain storage that the drag camera reads and writes.
 */
using UnityEngine;

/// <summary>
/// Attach to a team's GameObject.
/// </summary>
[AddComponentMenu("Team Channel/Channel")]
public class TeamChannel : MonoBehaviour {
	public GameObject movieObject;
		
	bool cameraLookingAtMe;
	bool attention = false;
	Transform prev = null;
	
	public bool Attention{
		get {return attention;}
		set {attention = value;}		
	}
	
	public Transform Prev{
		get{return prev;}
		set{prev = value;}
	}
	
	void Start() {
		if (movieObject != null) {
			MovieTextureProxy movie = movieObject.GetComponent<MovieTextureProxy>();
			if (movie != null) {
				movie.Play();
				movie.Pause();
			}
		}
		
		AudioSource sound = gameObject.GetComponent<AudioSource>();
		if(sound != null) {
			sound.Play();
			// The clip keeps playing while muted, so it reaches its end whether or not the camera
			// is watching.
			sound.mute = true;
		}
	}
	
	void Update() {
		if (movieObject != null) {
			MovieTextureProxy movie = movieObject.GetComponent<MovieTextureProxy>();
			if (movie != null) {
				if (cameraLookingAtMe) {
					movie.Play();
				}
				else {
					movie.Pause();
				}
			}
		}
		
		AudioSource sound = gameObject.GetComponent<AudioSource>();
		if (sound != null) {
			sound.mute = !cameraLookingAtMe;
			// The hide request runs every frame while the clip stays stopped, and only when a
			// manager exists in the scene.
			if (!sound.loop && !sound.isPlaying) {
				TeamChannelManager tcm = (TeamChannelManager) FindObjectOfType(typeof(TeamChannelManager));
				if(tcm)
					tcm.HideChannel(gameObject.name);
			}
		}
		
	}
	
	/// <summary>
	/// This is called by TeamChannelDragCamera when a channel is near the middle of the screen.
	/// </summary>
	public void CameraLookAtYou(bool on) {
		cameraLookingAtMe = on;
	}
	
	public bool Finished {
		get {
			AudioSource sound = gameObject.GetComponent<AudioSource>();
			// True only when this channel is being looked at and its audio has stopped.
			if (sound != null && cameraLookingAtMe)
				return !sound.isPlaying;
			return false;
		}
	}
}
