// Stand-in for Prime31's Flurry analytics plugin (no analytics service: events are only logged).
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static void startSession(string apiKey, bool enableCrashReporting)
		{
			Debug.Log("Flurry: no analytics service, session not started");
		}

		public static void logEvent(string eventName)
		{
			Debug.Log("Flurry event: " + eventName);
		}

		public static void logEvent(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("Flurry event: " + eventName + " " + MiniJSON.jsonEncode(parameters));
		}

		public static void onEndSession()
		{
		}
	}
}
