// Stand-in for the Unity engine (core: Input, Cursor and their enums): written from the program's callers.
// The host (see Host) hands in the mouse and the keys: a press or release it asks for takes effect at the
// start of the next frame, so GetKeyDown/GetMouseButtonDown hold for exactly that frame. The mouse axes
// give the pointer's move in the frame (a tenth of its pixels); there are no touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13,
		A = 97,
		B = 98,
		C = 99,
		LeftShift = 304,
		LeftControl = 306,
		Mouse0 = 323,
		Mouse1 = 324
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Ended = 3
	}

	public enum DeviceOrientation
	{
		Unknown = 0,
		LandscapeLeft = 3,
		LandscapeRight = 4
	}

	public partial struct Touch
	{
	}

	public static partial class Input
	{
		// Per key: the frame it went down and the frame it went up (held while down > up).
		static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
		static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
		// What the host asked for: a key, down or up, and how many frames after the next one it comes.
		static readonly List<KeyValuePair<KeyCode, bool>> s_Pending = new List<KeyValuePair<KeyCode, bool>>();
		static readonly List<int> s_PendingDelay = new List<int>();
		static Vector3 s_MousePosition;
		static Vector3 s_PendingMouse;
		static Vector3 s_MouseDelta;

		// The host's press (down = true) or release of a key or mouse button, `delay` frames after the next.
		internal static void Queue(KeyCode key, bool down, int delay)
		{
			s_Pending.Add(new KeyValuePair<KeyCode, bool>(key, down));
			s_PendingDelay.Add(delay);
		}

		internal static bool pending { get { return s_Pending.Count > 0; } }

		internal static void MoveMouse(Vector3 position)
		{
			s_PendingMouse = position;
		}

		// At the start of a frame: what the host queued happens now.
		internal static void BeginFrame(int frame)
		{
			s_MouseDelta = s_PendingMouse - s_MousePosition;
			s_MousePosition = s_PendingMouse;
			for (int i = 0; i < s_Pending.Count; i++)
			{
				if (s_PendingDelay[i]-- > 0)
					continue;
				(s_Pending[i].Value ? s_DownFrame : s_UpFrame)[s_Pending[i].Key] = frame;
				s_Pending.RemoveAt(i);
				s_PendingDelay.RemoveAt(i--);
			}
		}

		static int Frame(Dictionary<KeyCode, int> frames, KeyCode key)
		{
			int f;
			return frames.TryGetValue(key, out f) ? f : -1;
		}

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
		public static int touchCount { get { return 0; } }

		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return s_MouseDelta.x * 0.1f;
			if (axisName == "Mouse Y") return s_MouseDelta.y * 0.1f;
			return 0f;
		}

		public static bool GetKey(KeyCode key) { return Frame(s_DownFrame, key) > Frame(s_UpFrame, key); }
		public static bool GetKeyDown(KeyCode key) { return Frame(s_DownFrame, key) == Time.frameCount; }
		public static bool GetKeyUp(KeyCode key) { return Frame(s_UpFrame, key) == Time.frameCount; }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
	}

	public enum CursorMode
	{
		Auto = 0
	}

	public static partial class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}
}
