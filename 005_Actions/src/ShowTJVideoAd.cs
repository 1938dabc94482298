using UnityEngine;

public class ShowTJVideoAd : MonoBehaviour {

	static ShowTJVideoAd _instance;
	public TapjoyUnity.TJPlacement directPlayPlacement;
	
	/// <summary>
	/// Finds the scene's ShowTJVideoAd on first use and caches it; returns null if none exists.
	/// </summary>
	public static ShowTJVideoAd instance {
		get {
			if (_instance == null)
				_instance = GameObject.FindObjectOfType(typeof(ShowTJVideoAd)) as ShowTJVideoAd;
			
			return _instance;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnPress(bool press)
	{
		if (press)	Debug.Log("ShowTJVideoAd - OnPress");
	}
	
	/// <summary>
	/// Subscribes to Tapjoy's static placement events each time this component is enabled.
	/// </summary>
	void OnEnable()
	{
	    // Sign up for content ready callback
	    TapjoyUnity.TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
	    TapjoyUnity.TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
	}
	
	void OnDisable()
	{
	    // Ditch content ready delegate
	    TapjoyUnity.TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
	    TapjoyUnity.TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
	}
	
	public void HandlePlacementRequestSuccess (TapjoyUnity.TJPlacement placement)
	{
	   if (placement.IsContentAvailable())
	   {
	       Debug.Log("TJ: Content available for " + placement.GetName());
	   }
	   else
	   {	
	       Debug.Log("TJ: No content available for " + placement.GetName());
	   }
	}
	
	// This event handles for placement request errors
	public void HandlePlacementRequestFailure (TapjoyUnity.TJPlacement placement, string error)
	{
	    Debug.Log("TJ: HandlePlacementRequestFailure");
	    Debug.Log("TJ: Request for " + placement.GetName() + " has failed because: " + error);
	}
	
	/// <summary>
	/// Creates and requests the placement only once while directPlayPlacement is set; if creation
	/// returns null, the next call tries again.
	/// </summary>
	public void PreloadDirectPlay()
	{
		if (directPlayPlacement == null)
		{
		    directPlayPlacement = TapjoyUnity.TJPlacement.CreatePlacement("FirstLaunch");
		    
		    if (directPlayPlacement != null)
		    {
			    directPlayPlacement.RequestContent();
			}
		}
	}

    /// <summary>
    /// Shows only when the placement exists, has content and is fully loaded; otherwise it just
    /// logs, or does nothing without a placement.
    /// </summary>
    public void ShowTapJoyVideoAd()
    {
        // Check to make sure that the placement object exists.
        if (directPlayPlacement != null)
	    {
	        // Check if content is available to show.
	        if (directPlayPlacement.IsContentAvailable())
	        {
	            // Check if content is fully loaded and ready to show.
	            if (directPlayPlacement.IsContentReady())
			    {
	                // Show the Tapjoy content
				   directPlayPlacement.ShowContent();
	            }
	            else
			    {
	                Debug.Log("TJ: Direct play video not ready to show.");
	            }
			        
	        }
	        else
			{
	            Debug.Log("TJ: No Direct play video to show.");
	        }
	    }
	}
}
