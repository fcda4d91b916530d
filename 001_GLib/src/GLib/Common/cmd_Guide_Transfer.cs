/*
 * Declares three guide commands that each carry a target GameObject, with a hand side and a flag
 * where needed.
 */
using UnityEngine;


namespace GLib.Common
{
    public class cmd_Guide_Grab : cmd_Base
    {
        public bool IsLeftHand;
        public GameObject sMode;
    }
    public class cmd_Guide_Transfer : cmd_Base
    {
        public GameObject sMode;
    }

    public class cmd_Guide_Handle : cmd_Base
    {
        public GameObject sMode;
        public int flag;
        public bool IsLeftHand;
    }
}
