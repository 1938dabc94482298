// Stand-in for the Tapjoy SDK (TapjoyUnity): never connects, and a placement's content request fails with "not available".
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;

		readonly string name;
		TJPlacement(string name) { this.name = name; }

		public static TJPlacement CreatePlacement(string name) { return new TJPlacement(name); }

		public string GetName() { return name; }
		public void RequestContent() { if (OnRequestFailure != null) OnRequestFailure(this, "not available"); }
		public bool IsContentAvailable() { return false; }
		public bool IsContentReady() { return false; }
		public void ShowContent() { }
	}
}
