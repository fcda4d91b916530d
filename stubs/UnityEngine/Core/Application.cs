// Stand-in for the Unity engine (core: Application, SystemInfo, Screen and their enums): written from the program's callers.
// Folders: dataPath = $UNITY_DATA_PATH or ./Data; streamingAssetsPath = $UNITY_STREAMING_ASSETS or dataPath/StreamingAssets;
// persistentDataPath = $UNITY_PERSISTENT_DATA or ./PersistentData (relative to the current directory, with '/' separators as in Unity). platform = $UNITY_PLATFORM (a RuntimePlatform
// name) or WindowsPlayer.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ThreadPriority
	{
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	public static partial class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static RuntimePlatform? s_Platform;

		static string Folder(string variable, string fallback, bool create)
		{
			string path = Environment.GetEnvironmentVariable(variable);
			if (string.IsNullOrEmpty(path)) path = fallback;
			path = Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/');
			if (create) Directory.CreateDirectory(path);
			return path;
		}

		public static string dataPath { get { return Folder("UNITY_DATA_PATH", "Data", false); } }

		public static string streamingAssetsPath { get { return Folder("UNITY_STREAMING_ASSETS", dataPath + "/StreamingAssets", false); } }

		public static string persistentDataPath { get { return Folder("UNITY_PERSISTENT_DATA", "PersistentData", true); } }

		public static RuntimePlatform platform
		{
			get
			{
				if (s_Platform == null)
				{
					RuntimePlatform p;
					string name = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
					s_Platform = !string.IsNullOrEmpty(name) && Enum.TryParse(name, out p) ? p : RuntimePlatform.WindowsPlayer;
				}
				return s_Platform.Value;
			}
		}

		public static bool isPlaying { get { return true; } }

		public static int targetFrameRate { get; set; } = -1;

		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		// Scenes here are empty and always loadable (see SceneManager).
		public static bool CanStreamedLevelBeLoaded(string levelName) { return !string.IsNullOrEmpty(levelName); }

		public static event LogCallback logMessageReceived;

		internal static void CallLogCallback(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null) handler(condition, stackTrace ?? new System.Diagnostics.StackTrace(3, true).ToString(), type);
		}

		// The loop ends after the current frame (see EngineLoop).
		public static void Quit()
		{
			PlayerLoop.s_QuitRequested = true;
		}
	}

	public static partial class SystemInfo
	{
		// Stable per machine and user, like Unity's hardware-derived id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (SHA1 sha = SHA1.Create())
				{
					byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
					return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
				}
			}
		}

		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? (Environment.Is64BitProcess ? "x86_64" : "x86"); } }

		// No graphics device: the names Unity reports when run without one.
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static int graphicsMemorySize { get { return 0; } }
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3,
		LandscapeRight = 4
	}

	public static partial class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// No display: a fixed 1920x1080 screen that keeps what the program sets.
	public static partial class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = -2;
	}
}
