/*
 * Cycles through YolaShows without end. After waiting TimeBetweenShows, it spawns a show at its
 * position and plays its clip on this object's AudioSource. When the clip ends, it destroys the
 * show and starts the next one, wrapping to the first.
 */
using UnityEngine;
using System.Collections;

public class Yola_Manager : MonoBehaviour {

	[System.Serializable]
	public class Show {
		public Object		YolaShow;
		public AudioClip	SoundClip;
		public Transform	ShowPosition;
	}
	
	public Show[] YolaShows = new Show[0];
	public float  TimeBetweenShows;
	
	private int		currentShowIndex;
	private GameObject CurrentShowObject;
	
	void Start () {
		if (YolaShows.Length > 0){
			currentShowIndex = 0;
			StartCoroutine(StartShow(YolaShows[currentShowIndex]));
		}
	}
	
	void FinishShow(){
		currentShowIndex++;
		if (currentShowIndex >= YolaShows.Length){
			currentShowIndex = 0;
		}
		Destroy(CurrentShowObject);
		StartCoroutine(StartShow(YolaShows[currentShowIndex]));
	}
	
	IEnumerator StartShow(Show show){
		yield return new WaitForSeconds(TimeBetweenShows);
		// A show with no SoundClip is not spawned and FinishShow is not called, so no further show
		// starts.
		if (show.SoundClip){
			CurrentShowObject = Instantiate(show.YolaShow, show.ShowPosition.position, show.ShowPosition.rotation) as GameObject;
			audio.clip = show.SoundClip;
			audio.Play();
			yield return new WaitForSeconds(show.SoundClip.length);
			FinishShow();
		}
	}
}
