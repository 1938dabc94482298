/*
 * Gathers event names into one comma-separated string in ProfilePrefs and uploads it, with
 * platform and device details, to the game server. logEvent appends a name unless the string
 * already contains it, and can also forward it to Flurry. PushInfo spawns an uploader object only
 * once the string reaches 255 characters. That object's coroutine survives scene loads, posts the
 * form, ends the Flurry session and destroys itself whether or not the post succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

/// <summary>
/// Event uploader.
/// </summary>
public class EventUploader : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (Push ());
		DontDestroyOnLoad(gameObject);
	}
	
	private IEnumerator Push ()
	{
		Debug.Log ("Event Uploader is in progress");
		WWWForm form = new WWWForm ();
		form.AddField ("AppEngineLogs", ProfilePrefs.GetString ("AppEngineLogs", ""));
		form.AddField ("platform", Application.platform.ToString ());
		form.AddField ("device_model", SystemInfo.deviceModel.ToString ());
		form.AddField ("device_name", SystemInfo.deviceName.ToString ());
		form.AddField ("device_type", SystemInfo.deviceType.ToString ());
		WWW www = new WWW (Config.SERVER_URL + "gamelogs/", form);
		Debug.Log ("URL : " + www.url);
		yield return www;
		try {
			if (string.IsNullOrEmpty (www.error)) {
				Debug.Log (www.text);
				// Cleared only on success, so events from a failed upload wait for the next
				// PushInfo call.
				ProfilePrefs.SetString ("AppEngineLogs", "");
			} else {
				Debug.Log ("Error: " + www.error);
			}
		} catch (System.Exception e) {
			Debug.Log (e.Message);
			Debug.Log (e.StackTrace);
		}
		FlurryAnalytics.onEndSession ();
		Destroy (gameObject);
	}

	public static void PushInfo ()
	{
		string s = ProfilePrefs.GetString ("AppEngineLogs", "");
		// A 254-character string stays local and returns here, while a 255-character one starts an
		// upload.
		if (s == "" || s.Length < 255) {
			Debug.Log ("No event to upload...");
			return;
		}
		GameObject go = new GameObject ();
		go.name = ("EventUploaderObject");
		go.AddComponent<EventUploader> ();
	}

	public static void logEvent (string eventName, bool isFlurry)
	{
		string s = ProfilePrefs.GetString ("AppEngineLogs", "");
		if (s == "") {
			s = eventName;
		} else if (!s.Contains (eventName)) {
			s = s + "," + eventName;
		}
		ProfilePrefs.SetString ("AppEngineLogs", s);
		ProfilePrefs.Save ();
		if (!isFlurry) {
			return;			
		}
		FlurryAnalytics.logEvent (eventName);
	}


	public static void FlurryLogEventWithParameter (string eventName, Dictionary<string, string> dict)
	{
		FlurryAnalytics.logEvent (eventName, dict);
	}
}
