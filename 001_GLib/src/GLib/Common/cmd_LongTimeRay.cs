/*
 * Command deriving from cmd_Base that carries one GameObject.
 */
using UnityEngine;

namespace GLib.Common
{
    public class cmd_LongTimeRay :cmd_Base
    {
        public GameObject go;
    }
}
