/*
 * Reconnect target kinds valued 0 to 3, with none as the default.
 */
namespace GLib.Common
{
    public enum SceneReconnectedKind
    {
        none = 0,
        Scene = 1,
        Scene_Challenge = 2,
        RobotBuild = 3,
    }
}
