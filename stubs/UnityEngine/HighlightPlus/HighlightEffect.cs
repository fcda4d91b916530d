// Stand-in for the Highlight Plus plug-in's effect component (HighlightPlus.HighlightEffect). Its enums
// and structs are in the tree (002_GLib/src/HighlightPlus/HighlightPlus.cs). No outline is drawn: the
// component holds whether it is highlighted.
using UnityEngine;

namespace HighlightPlus
{
	public partial class HighlightEffect : MonoBehaviour
	{
		private bool m_Highlighted;

		public void SetHighlighted(bool state)
		{
			m_Highlighted = state;
		}

		// The code also calls it with a second flag; nothing is drawn either way.
		public void SetHighlighted(bool state, bool fastFade)
		{
			m_Highlighted = state;
		}
	}
}
