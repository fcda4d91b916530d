/*
 * Scene load start payload with map id, scene name and a needLoadLevel flag.
 */
namespace GLib.Common
{
    public struct SEventSceneLoadStart
    {
        public uint nMapId;
        public string strSceneName;
        public bool needLoadLevel;
    };
}
