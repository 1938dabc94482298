/*
 * Records whether Tapjoy connected and, on success, asks the scene's ShowTJVideoAd to preload its
 * direct-play placement, which gives AdManager's Tapjoy fallback content to show.
 */
using UnityEngine;

public class TapjoyManager : MonoBehaviour {

	static TapjoyManager _instance;
	public bool isConnected;
	
	public static TapjoyManager instance {
		get {
			// The first access searches the scene and caches the result, which stays null if no
			// TapjoyManager exists.
			if (_instance == null)
				_instance = GameObject.FindObjectOfType(typeof(TapjoyManager)) as TapjoyManager;
			
			return _instance;
		}
	}
	
	
	// Use this for initialization
	void Start () {
		
		// Sign up for Tapjoy connect callbacks.
	    TapjoyUnity.Tapjoy.OnConnectSuccess += HandleConnectSuccess;
	    TapjoyUnity.Tapjoy.OnConnectFailure += HandleConnectFailure;
	}
	
	void OnDisable()
	{
	    // Ditch connect status delegates.
	    TapjoyUnity.Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
	    TapjoyUnity.Tapjoy.OnConnectFailure -= HandleConnectFailure;
		
	}
	
	public void HandleConnectSuccess()
	{
	    Debug.Log ("C#: Handle Connect Success");
		
		isConnected = true;
		// Skipped when the scene holds no ShowTJVideoAd.
		if (ShowTJVideoAd.instance != null){
			ShowTJVideoAd.instance.PreloadDirectPlay ();
		}
		
	}

	public void HandleConnectFailure()
	{
	    Debug.Log("C#: Handle Connect Failure");
	}
	
	
}
