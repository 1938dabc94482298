// Stand-in for Unity's Time: game time advances by the host's fixed step each frame, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		static float levelStart;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = Host.FrameStep;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			deltaTime = Host.FrameStep * timeScale;
			time += deltaTime;
			// Real time advances by the fixed step as well, not by wall-clock time as in Unity.
			realtimeSinceStartup += Host.FrameStep;
			frameCount++;
		}
		internal static void LevelLoaded() { levelStart = time; }
		internal static void Reset() { time = deltaTime = realtimeSinceStartup = levelStart = 0f; frameCount = 0; timeScale = 1f; fixedDeltaTime = Host.FrameStep; }
	}
}
