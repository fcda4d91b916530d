/*
 * Joystick change command with an angle and a clockwise flag that defaults to false.
 */
using UnityEngine;

namespace GLib.Common
{
    public class cmd_Hero_JoystickChange : cmd_Base
    {
        public bool isClockwise = false;
        public float angle;
    }
}
