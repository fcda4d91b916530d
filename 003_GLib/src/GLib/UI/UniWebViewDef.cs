namespace GLib.Common
{
    /// <summary>
    /// The result of a script run in the web view, as the page returns it.
    /// </summary>
    public class UniWebViewDef
    {
        public string identifier;
        public string resultCode;
        public string data;
    }
}
