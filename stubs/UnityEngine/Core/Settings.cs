// Stand-in for Unity's QualitySettings, RenderSettings and Network: plain settings, no renderer and no network game.
namespace UnityEngine
{
	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }
	public static class QualitySettings { public static QualityLevel currentLevel = QualityLevel.Good; }
	public static class RenderSettings { public static Color fogColor = Color.gray; public static float fogDensity = 0.01f; }
	public static class Network
	{
		public static bool isClient { get { return false; } }
		public static bool isServer { get { return false; } }
		public static void Disconnect() { }
	}
}
