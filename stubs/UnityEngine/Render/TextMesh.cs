// Stand-in for Unity's UnityEngine.TextMesh (3D text) and the immediate-mode UnityEngine.GUI. Nothing is
// drawn: a text mesh holds its text; an immediate-mode button gets no input and is never clicked.
namespace UnityEngine
{
	public partial class TextMesh : Component
	{
		private string m_Text;
		public string text { get { return m_Text; } set { m_Text = value; } }
	}

	public partial class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return false;
		}
	}
}
