namespace GLib
{
    /// <summary>
    /// The LZO packet compression of LZOPacker. This build sends packets uncompressed: nothing
    /// here decompresses, and the connection's LZOExPacker frames packets without compression.
    /// </summary>
    public static class MiniLZO
    {
        /// <summary>
        /// Always gives an empty result, which LZOPacker.Pack takes as "not compressed" and sends
        /// the packet as it is.
        /// </summary>
        public static void Compress(byte[] src, out byte[] dst)
        {
            dst = new byte[0];
        }
    }
}
