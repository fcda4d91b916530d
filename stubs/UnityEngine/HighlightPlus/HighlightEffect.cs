// Stand-in for the Highlight Plus plug-in's effect component (HighlightPlus.HighlightEffect). Its enums
// and structs are in the tree (002_GLib/src/HighlightPlus/HighlightPlus.cs). No outline is drawn, so
// highlighting does nothing.
using UnityEngine;

namespace HighlightPlus
{
	public partial class HighlightEffect : MonoBehaviour
	{
		public void SetHighlighted(bool state)
		{
		}

		public void SetHighlighted(bool state, bool fastFade)
		{
		}
	}
}
