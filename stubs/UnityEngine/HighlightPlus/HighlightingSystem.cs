// Stand-in for the Highlighting System plug-in (its HighlightableObject and the camera's HighlightingEffect),
// in namespace GLib where the code looks for them (GLib.HighlightingEffect). No highlight is drawn, so
// turning one on or off does nothing.
using UnityEngine;

namespace GLib
{
	public partial class HighlightingEffect : MonoBehaviour
	{
	}

	public partial class HighlightableObject : MonoBehaviour
	{
		public void ConstantOn()
		{
		}

		public void ConstantOff()
		{
		}
	}
}
