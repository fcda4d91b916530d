/*
 * Portrait-screen settings: a show flag, a Y position, and a layout type that defaults to
 * BottomModel.
 */
using UnityEngine;
namespace GLib.Common
{
    public class PortraitScreenStateDef
    {
        //竖屏参数
        public bool IsShow;

        public float PortrationPosY;

        public PortrationScreenType ProtrantionType= PortrationScreenType.BottomModel;
    }
}
