using UnityEngine;

namespace GLib
{
    /// <summary>
    /// Where asset bundles are read from: Internal is the package's streaming assets, External the
    /// writable persistent data folder.
    /// </summary>
    public static class ResUtil
    {
        /// <summary>
        /// EXTERNAL is External. PERSISTENT names the package's own copy, which LoadBootManager
        /// copies from (its GetABPath maps every location but EXTERNAL to the internal root).
        /// </summary>
        public enum Location
        {
            Internal = 0,
            External = 1,
            Remote = 2,
            PERSISTENT = Internal,
            EXTERNAL = External
        }

        /// <summary>
        /// Asset table row: the bundle an asset lives in and its name inside that bundle.
        /// </summary>
        public class AssetData
        {
            public int assetBundleName;
            public string assetName;

            public AssetData(int assetBundleName, string assetName)
            {
                this.assetBundleName = assetBundleName;
                this.assetName = assetName;
            }
        }

        /// <summary>
        /// "Android", "IOS" or "Windows"; any other platform gives its RuntimePlatform name.
        /// </summary>
        public static string GetCurrentPlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "IOS";
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    return "Windows";
                default:
                    return Application.platform.ToString();
            }
        }

        public static string GetAssetBundleRootPathInternal()
        {
            return Application.streamingAssetsPath;
        }

        public static string GetAssetBundleRootPathExternal()
        {
            return Application.persistentDataPath;
        }
    }
}
