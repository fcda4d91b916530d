/*
 * Enums for an offset direction with an End placeholder, and for the direction a page flips.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace GLib.UI {
	public enum EMOffsetMask
	{
		Left,	//偏移方向左
		Right,	//偏移方向右
		Top,	//偏移方向上
		Bottom,	//偏移方向下
		End,	//占位
	}
}
public enum FlipMode
{
	RightToLeft,
	LeftToRight,
}
