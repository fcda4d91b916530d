// Stand-in for the Highlighting System plug-in (its HighlightableObject and the camera's HighlightingEffect),
// in namespace GLib where the code looks for them (GLib.HighlightingEffect). No highlight is drawn: an
// object holds whether its constant highlight is on.
using UnityEngine;

namespace GLib
{
	public partial class HighlightingEffect : MonoBehaviour
	{
	}

	public partial class HighlightableObject : MonoBehaviour
	{
		private bool m_Constant;

		public void ConstantOn()
		{
			m_Constant = true;
		}

		public void ConstantOff()
		{
			m_Constant = false;
		}
	}
}
