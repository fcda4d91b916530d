/*
 * Declares commands that highlight an array of objects in a colour and that remove the highlight.
 */
using UnityEngine;

namespace GLib.Common
{
    public class cmd_HighLight : cmd_Base
    {
        public GameObject[]    highObjs;
        public Color color;
    }

    public class cmd_CloseHighLight : cmd_Base
    {
        public GameObject[]    highObjs;
    }
}
