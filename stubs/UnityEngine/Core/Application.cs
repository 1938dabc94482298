// Stand-in for Unity's Application: scene loads are recorded (there are no scenes), data folders are real folders.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, BB10Player, BB = BB10Player, WebGLPlayer }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class Application
	{
		static string dataFolder;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; } = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		// True from a load's request to the end of that frame, where it lands.
		public static bool isLoadingLevel { get { return Host.Loading; } }
		public static int targetFrameRate = -1;
		public static int levelCount { get { return Host.Scenes.Length; } }
		public static bool quit;

		static string Folder()
		{
			if (dataFolder != null) return dataFolder;
			dataFolder = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
			if (string.IsNullOrEmpty(dataFolder)) dataFolder = Path.Combine(Path.GetTempPath(), "unity-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dataFolder);
			return dataFolder;
		}
		public static string persistentDataPath { get { return Folder(); } }
		public static string temporaryCachePath { get { string p = Path.Combine(Folder(), "cache"); Directory.CreateDirectory(p); return p; } }
		public static string dataPath { get { return Folder(); } }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			loadedLevel = Array.IndexOf(Host.Scenes, name);
			Host.LoadLevel(name);
		}
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = index >= 0 && index < Host.Scenes.Length ? Host.Scenes[index] : "";
			Host.LoadLevel(loadedLevelName == "" ? "#" + index : loadedLevelName);
		}
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
		/// <summary>
		/// Only sets quit and logs, unlike a Unity player, which shuts down.
		/// </summary>
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logged here, unlike Unity, which opens the URL in a browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		internal static void Reset() { loadedLevel = 0; loadedLevelName = ""; quit = false; platform = RuntimePlatform.LinuxPlayer; }
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Done at once here, though the load lands only at the end of the frame, unlike Unity,
		/// which reports real progress.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public bool allowSceneActivation = true;
		public int priority;
	}
}
