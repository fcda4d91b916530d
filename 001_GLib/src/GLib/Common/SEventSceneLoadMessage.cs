/*
 * Scene load payload carrying a single text message.
 */
namespace GLib.Common
{
    public struct SEventSceneLoadMessage
    {
        public string strMessage;
    };
}
