/*
 * Plugin platform codes: None 0, JL_Android 1, JL_IOS 100.
 */
using UnityEngine;

namespace GLib.Common
{
    public enum PluginPlatformType
    {
        None = 0,
        JL_Android = 1,
        JL_IOS = 100,
    }
}
