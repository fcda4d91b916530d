/*
 * Pairs a model name with an Enable flag, with no logic.
 */
namespace GLib.Common
{
    public class OutLineDate
    {
        public string modelName;
        public bool Enable;
    }
}
