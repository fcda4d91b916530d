/*
 * Scene load progress payload: map id, scene name, 0-to-1 progress and a hot-update flag.
 */
namespace GLib.Common
{
    public struct SEventSceneLoadProgress
    {
        public uint nMapId;
        public string strSceneName;
        public float nProgress;			// 0 ~ 1
        public bool isHotUpdate;
    };
}
