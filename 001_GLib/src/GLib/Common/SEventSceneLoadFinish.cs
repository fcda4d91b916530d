/*
 * Scene load finish payload naming the map by uint id and scene name.
 */
namespace GLib.Common
{
    public struct SEventSceneLoadFinish
    {
        public uint nMapId;
        public string strSceneName;
    };
}
