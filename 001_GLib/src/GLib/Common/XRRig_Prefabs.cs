/*
 * Holds prefab resource paths for three platform rigs, plus an empty context class.
 */
using UnityEngine;

namespace GLib.Common
{
    public class SystemPlatformPrefabPath
    {
        public static string PC = "Prefab/Boot/XRRig_PC";
        public static string Pico = "Prefab/Boot/XRRig_Pico";
        public static string Quest = "Prefab/Boot/XRRig_Quest";
    }

    public class SCanMoveContext
    {
    }
}
