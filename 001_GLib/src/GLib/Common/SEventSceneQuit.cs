/*
 * Scene quit payload with the map's uint id and scene name.
 */
namespace GLib.Common
{
    public struct SEventSceneQuit
    {
        public uint nMapId;
        public string strSceneName;
    };
}
