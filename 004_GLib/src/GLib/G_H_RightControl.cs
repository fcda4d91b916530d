/*
 * Empty MonoBehaviour component with no behaviour of its own.
 */
using GLib.Common;
using UnityEngine;

namespace GLib
{
	public class G_H_RightControl : MonoBehaviour
	{
		public G_H_RightControl() : base()
		{

		}
	}
}
