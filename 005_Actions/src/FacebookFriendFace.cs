/*
 * Shows a Facebook friend's picture and score. setUserID starts a download of the user's profile
 * picture from the Graph API and a score request to the configured server. Update polls both
 * requests each frame, putting the picture on the UITexture and the response text on the child
 * UILabel as each one finishes.
 */
using UnityEngine;

public class FacebookFriendFace : MonoBehaviour 
{
	private string userId;
	private WWW www;
	private WWW www2;
	
	public void setUserID(string id)
	{
		userId = id;
		string url = "https://graph.facebook.com/"+userId+"/picture";
		www = new WWW(url);
		updateScore();
	}
	
	public void updateScore()
	{
		string url2 = Prefs2.Manager.ServerURL + "?application=" + Prefs2.Manager.ApplicationKey + "&level=" + Prefs2.Manager.Level+"&fb_id="+userId;
		www2 = new WWW(url2);
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(www != null)
		{
			if (www.isDone)
			{
                UITexture ut = GetComponent<UITexture>();
                if(ut != null)
                {
                    // The material is copied, so the new texture does not change other objects
                    // that share the original material.
                    ut.material = new Material(ut.material);
                    ut.material.mainTexture = www.texture;
                }
                UILabel ul = GetComponentInChildren<UILabel>();
                if(ul != null)
                {
                    ul.enabled = true;
                }
				// Clearing the request stops Update from applying the same result again on later
				// frames.
				www = null;
			}
			
			if(www != null && www.error != null)
			{
				Debug.Log(www.error);
				www = null;
			}
		}
		
		if(www2 != null)
		{
			if (www2.isDone)
			{
                UILabel ul = GetComponentInChildren<UILabel>();
                if(ul != null)
                {
                    ul.text = www2.text;
                }
				www2 = null;
			}
			
			if(www2 != null && www2.error != null)
			{
				Debug.Log(www2.error);
				www2 = null;
			}
		}
	}
}
