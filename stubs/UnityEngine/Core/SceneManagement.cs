// Stand-in for the Unity engine (core: UnityEngine.SceneManagement): written from the program's callers.
// Scenes are empty: loading one (at the start of the next frame) destroys the scene's root objects except
// those kept by DontDestroyOnLoad, and adds nothing.
namespace UnityEngine.SceneManagement
{
	public static partial class SceneManager
	{
		// The name of the scene loaded last; the host's first scene has none.
		internal static string s_Loaded = "";

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			PlayerLoop.Post(() =>
			{
				foreach (GameObject root in PlayerLoop.Roots())
					if (!root.m_DontDestroyOnLoad) PlayerLoop.DestroyNow(root);
				s_Loaded = sceneName;
				op.SetDone();
			});
			return op;
		}
	}
}
