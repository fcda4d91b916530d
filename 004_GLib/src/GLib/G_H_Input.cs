/*
 * Subclass of G_Input that adds nothing beyond the base constructor.
 */
using UnityEngine;

namespace GLib
{
	public class G_H_Input : G_Input
	{
		public G_H_Input() : base()
		{

		}
	}
}
