/*
 * Scene re-show payload with the map's uint id and scene name.
 */
namespace GLib.Common
{
    public struct SEventSceneReShow
    {
        public uint nMapId;
        public string strSceneName;
    };
}
