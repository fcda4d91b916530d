/*
 * Contract exposing a single read-write bool, m_isDrag, on a tiny-map client.
 */
namespace GLib.Common
{
    public interface ITinyMapClient
    {
        bool m_isDrag { get; set; }
    }
}
