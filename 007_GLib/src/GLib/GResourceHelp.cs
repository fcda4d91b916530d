/*
 * Creates a CoroutineHolder on the given node and builds a GAssetBundleLoader around it. Both
 * load-mode branches build the same loader type, so loadMode does not change the result.
 */
using UnityObject = UnityEngine.Object;
using AssetBundle = UnityEngine.AssetBundle;
using GameObject = UnityEngine.GameObject;
namespace GLib
{
    public class GResourceHelp
    {
        public static IGAssetLoader GenAssetLoader(GameObject attachedNode, LoadMode loadMode = LoadMode.ModeEditor)
        {
            IGAssetLoader loader = null;

            CoroutineHolder holder = CoroutineHolder.CreateNewHolder(attachedNode);

            if (loadMode == LoadMode.ModeAssetBundle)
            {
                loader = new GAssetBundleLoader(holder);
            }
            else
            {
                loader = new GAssetBundleLoader(holder);
            }

            return loader;
        }
    }
}
