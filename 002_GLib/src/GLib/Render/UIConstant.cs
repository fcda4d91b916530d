/*
 * Holds the resource path prefix for main-system UI as a shared constant.
 */
using UnityEngine;

namespace GLib.Render
{
    public class UIConstant
    {
        public struct Path
        {
            public static readonly string MainSystem = "UI/MainSystem/";
        }
    }
}
