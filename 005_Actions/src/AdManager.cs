/*
 * Chooses among three ad networks whenever a video ad is asked for: a Unity Ads placement if it is
 * ready, else a cached AdColony interstitial that has not expired, else the Tapjoy player reached
 * through ShowTJVideoAd. Start initializes Unity Ads and configures AdColony. AdColony then
 * answers through callbacks, and the handlers here keep one cached interstitial in _ad, requesting
 * a new one after configuration, expiry or a granted reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class AdManager : MonoBehaviour {
	
	public static AdManager Instance = null;
	
	private AdColony.InterstitialAd _ad;
	
	private string placementId = "rewardedVideo";
	private string UnityAdGameId = "YOUR_UNITY_ADS_GAME_ID";
	private string AdColonyAppID = "YOUR_ADCOLONY_APP_ID";
	private string AdColonyZoneId = "YOUR_ADCOLONY_ZONE_ID";
	
	void Awake ()
	{
		// The most recently awakened instance becomes the shared one, and it survives scene loads
		// so the AdColony subscriptions made in Start stay in place.
		Instance = this;
		DontDestroyOnLoad(gameObject);
		
	}
	
	// Use this for initialization
	void Start () 
	{
	    if (Advertisement.isSupported && !Advertisement.isInitialized)
    	{
        	Advertisement.Initialize (UnityAdGameId, false);
    	}
		
		// Subscribing before Configure means the configuration-completed callback, which issues
		// the first interstitial request, reaches OnConfiguration; OnDestroy removes the same six
		// handlers.
		AdColony.Ads.OnConfigurationCompleted += OnConfiguration;
        AdColony.Ads.OnOpened += OnOpened;
        AdColony.Ads.OnClosed += OnClosed;
        AdColony.Ads.OnRequestInterstitial += OnRequestInterstitial;
        AdColony.Ads.OnExpiring += OnExpiring;
        AdColony.Ads.OnRewardGranted += OnRewardGranted;
		
		
		AdColony.AppOptions appOptions = new AdColony.AppOptions();
		appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationLandscape;
		string[] zoneId = { AdColonyZoneId };
		AdColony.Ads.Configure(AdColonyAppID, appOptions, zoneId);
		
		Debug.Log(string.Format("appoptions {0} zoneId {1} appid {2}", appOptions.ToJsonString(), zoneId[0], AdColonyAppID));
	}
	
	void OnDestroy()
    {
        AdColony.Ads.OnConfigurationCompleted -= OnConfiguration;
        AdColony.Ads.OnOpened -= OnOpened;
        AdColony.Ads.OnClosed -= OnClosed;
        AdColony.Ads.OnRequestInterstitial -= OnRequestInterstitial;
        AdColony.Ads.OnExpiring -= OnExpiring;
        AdColony.Ads.OnRewardGranted -= OnRewardGranted;
    }
	
	public void ShowAd()
	{
		if(Advertisement.IsReady(placementId))
		{
			ShowUnityAd ();
		}
		else if(_ad!=null && !_ad.Expired)
		{
			PlayAdColonyAd ();
		}
		else
		{
			ShowTJVideoAd.instance.ShowTapJoyVideoAd ();
		}
		
		// Whichever network served, a new AdColony request goes out when no usable interstitial is
		// cached; the ad arrives later through OnRequestInterstitial, so it cannot serve this
		// call.
		if(_ad == null || _ad.Expired)	RequestAd ();
	}


	void ShowUnityAd()
	{
		ShowOptions options = new ShowOptions();
        options.resultCallback = UnityAdCallback;

        Advertisement.Show (placementId, options);
	}

	void UnityAdCallback (ShowResult result) 
	{
		Debug.Log("UnityAdCallback : " + result.ToString());
		
        switch (result) 
		{
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
			break;
			case ShowResult.Finished:
			break;
        }  
	}
	
	public void PlayAdColonyAd()
	 {
	 	Debug.Log ("Play AdColonyAd");
	     if( _ad != null )
		 {
	         AdColony.Ads.ShowAd( _ad );
		 }
	     
	}
	
	void RequestAd()
 	{
	     AdColony.AdOptions ad_options = new AdColony.AdOptions();
		 // Both popups are off, so the interstitial plays without extra dialogs around it.
		 ad_options.ShowPrePopup = false;
         ad_options.ShowPostPopup = false;
         AdColony.Ads.RequestInterstitialAd(AdColonyZoneId, ad_options);
 	}
	
 	public void OnConfiguration(List<AdColony.Zone> zones)
	{
		Debug.Log("AdColony : OnConfiguration : " + LitJson.JsonMapper.ToJson (zones));
	    RequestAd();
	}

 	public void OnOpened(AdColony.InterstitialAd ad)
	{
 	    Debug.Log("AdColony : OnOpened");
		
 	}

 	public void OnClosed(AdColony.InterstitialAd ad)
	{
    	Debug.Log("AdColony : OnClosed");
	}

 	void OnRequestInterstitial(AdColony.InterstitialAd ad)
	{
    	Debug.Log("AdColony : OnRequestInterstitial");
		
		// The only place _ad receives an ad; ShowAd reads it to decide whether AdColony can serve.
		_ad = ad;
 	}

 	void OnExpiring(AdColony.InterstitialAd ad)
	{
    	Debug.Log("AdColony : OnExpiring ");
		
		RequestAd ();
 	}
	
	public void OnRewardGranted(string zoneId,bool success, string name, int amount)
	{
        Debug.Log("AdColony OnRewardGranted with success: " + success);
		// Clearing _ad marks the shown interstitial as spent before a replacement is requested.
		_ad = null;
		RequestAd ();
    }
}
