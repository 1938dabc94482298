using UnityEngine;

/// <summary>
/// INIT: Initializes Flurry before any other Flurry call is made.
/// <para></para>
/// Starts the Flurry session during Start().
/// Script will only run once per load.
/// </summary>
public class InitializeFlurry : MonoBehaviour
{
	// Flag determines if Flurry has been initialized.
	private static bool isInitialized = false;
	
	////////// START //////////
	void Start()
	{
		// Init only if not done already
		if(!isInitialized)
		{
			// Init for Android
				isInitialized = true;
				// The flag is static and set before this call, so only the first Start in a run
				// starts a session.
				Prime31.FlurryAnalytics.startSession( Config.FLURRY_API_KEY_ANDROID, false );
				Debug.Log("Flurry Android: Initialized...");
		}
	}
	
	
	
	////////// UPDATE //////////
	void Update()
	{
	}
}
