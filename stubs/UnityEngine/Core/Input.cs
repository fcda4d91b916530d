// Stand-in for the Unity engine (core: Input, Cursor and their enums): written from the program's callers.
// No input device: no key or button is pressed, axes are 0, the mouse stays at (0,0), there are no touches.
namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13,
		A = 97,
		B = 98,
		C = 99,
		LeftShift = 304,
		LeftControl = 306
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
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
		public static int touchCount { get { return 0; } }
		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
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
