/*
 * Pairs a string Id with a workspace XML string.
 */
namespace GLib.Common
{
    public class OtherSaveProgrameXml
    {
        public string Id;
        public string workspaceXml;
    }
}
