/*
 * Sets this object's audio volume from the saved music volume setting when it starts.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundSound : MonoBehaviour
{
	public BackgroundSound()
	{
	}

	public virtual void Start()
	{
		audio.volume = ProfilePrefs.GetFloat("uni_musicvolume");
	}
}
