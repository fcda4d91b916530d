/*
 * Update message: an EMMessageType, text, URL, and the bools bQuit, bLoc and bNoClose.
 */
namespace GLib.Common
{
    public struct SUpdateMessage
    {
        public EMMessageType Type;
        public string szMessage;
        public string szUrl;
        public bool bQuit;
        public bool bLoc;
        public bool bNoClose;
    }
}
