// Stand-in for Unity's Screen, Handheld and SystemInfo: a desktop-sized screen with four modes and a plain device.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true, lockCursor, fullScreen;
		public static int sleepTimeout;
		public static float dpi { get { return 96f; } }
		// The monitor's modes, the default screen among them.
		public static Resolution[] resolutions
		{
			get { return new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 }, new Resolution { width = 1280, height = 960 }, new Resolution { width = 1920, height = 1080 } }; }
		}
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}
	public static class Handheld { public static void Vibrate() { Debug.Log("Handheld.Vibrate"); } }
	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceName { get { return System.Environment.MachineName; } }
		public static string deviceModel { get { return "stand-in"; } }
		public static string deviceUniqueIdentifier { get { return System.Environment.MachineName; } }
	}
}
