/*
 * Shared UI constants: window names, resource folder prefixes, an effect name, language labels and
 * a far-away position. Nested structs group them and act only as namespaces for static readonly
 * fields.
 */
using UnityEngine;

public class UIConstant
{
    /// <summary>
    /// Vector3 is a value type and cannot be null, so code can compare against this point to detect
    /// a position that has not been set.
    /// </summary>
    public static readonly UnityEngine.Vector3 InvalidPosition = new UnityEngine.Vector3(9999, 9999, 9999);

    public struct Window
    {
        public static readonly string Loading = "Loading_Window";
        public static readonly string DynamicUIWindow = "DynamicUIWindow";
    }

    /// <summary>
    /// Each path ends with a slash so a resource name can be appended directly: Map + "Icon" gives
    /// "UI/Map/Icon".
    /// </summary>
    public struct Path
    {
        public static readonly string Map = "UI/Map/";

        public static readonly string TipsIcon = "UI/TipsIcon/";

        public static readonly string Educ = "UI/Educ/";

        public static readonly string Level = "UI/customs/";

        public static readonly string Skill = "UI/Features/ManualController/";

        public static readonly string TinyMap = "UI/TinyMap/";

        public static readonly string TinyMapBG = "UI/TinyMap/MapBg/";

        public static readonly string TinyMapPoint  = "UI/TinyMap/MapPoint/";

        public static readonly string MiniGame = "UI/MiniGame/";

        public static readonly string Challenge = "UI/Challenge/";

        public static readonly string Question = "UI/Answer/Question/";

        public static readonly string Answer = "UI/Answer/Answer/";

        public static readonly string Judge = "UI/Answer/Judge/";
    }

    public struct Effect
    {
        public static readonly string CoinDroped = "EffectCoinDroped";
    }

    public struct Language
    {
        public static readonly string English = "English";
        public static readonly string SimplifiedChinese = "Simplified Chinese";
    }
}
