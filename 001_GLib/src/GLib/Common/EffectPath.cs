/*
 * Holds strings and colours used by the assembly snap code as named: one effect prefab path, two
 * colours and four name prefixes.
 */
using UnityEngine;


namespace GLib.Common
{
    public class EffectPath
    {
        //拼图
        public static string AssemblySnap = "Prefab/Effect/Assembly/MagicExplosionFire";
    }


    /// <summary>
    /// 拼图对散落时的颜色设置
    /// </summary>
    public class SnapColor
    {
        /// <summary>
        /// Both colours use alpha 0.5, so they draw half-transparent.
        /// </summary>
        public static Color Red = new Color(1f, 0f, 0f, 0.5f);
        public static Color White = new Color(1f, 1f, 1f, 0.5f);
    }


    public class AssemblyNameType
    {
        public static string SnapCommon = "AssemblySnap_Common_";
        public static string SnapSame = "AssemblySnap_Same_";
        public static string SnapNoAngelSame = "AssemblySnap_NoAngel_Same_";
        public static string SnapMore = "AssemblySnap_More_";
    }
}
