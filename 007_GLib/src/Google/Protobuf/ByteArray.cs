using System;
using System.Linq;

namespace Google.Protobuf
{
    /// <summary>
    /// Class to provide equivalents to Buffer.BlockCopy etc, where the implementation supports
    /// .NET 2.0.
    /// </summary>
    internal static class ByteArray
    {
        // This value (or something around here) is the point at which using a loop to copy bytes is slower
        // than calling Buffer.BlockCopy to copy them.
        private const int CopyThreshold = 12;

        /// <summary>
        /// Copies count elements from src (starting at srcOffset) to dst (starting at dstOffset) using a loop.
        /// For small amounts of data (where the count is passed in as a constant), this can be significantly
        /// faster than Buffer.BlockCopy or Array.Copy.
        /// </summary>
        internal static void Copy(byte[] src, int srcOffset, byte[] dst, int dstOffset, int count)
        {
            // Above 12 bytes Buffer.BlockCopy is used. At 12 or fewer the byte loop is used.
            if (count > CopyThreshold)
            {
                Buffer.BlockCopy(src, srcOffset, dst, dstOffset, count);
            }
            else
            {
                // The loop checks bounds per element, so an out-of-range request throws only after
                // the earlier bytes are already written.
                int stop = srcOffset + count;
                for (int i = srcOffset; i < stop; i++)
                {
                    dst[dstOffset++] = src[i];
                }
            }
        }

        /// <summary>
        /// Reverses in place, such as for a byte-order swap. The middle byte of an odd length stays
        /// put; an empty or one-byte array is left unchanged.
        /// </summary>
        internal static void Reverse(byte[] bytes)
        {
            int first = 0;
            int last = bytes.Length - 1;
            while (first < last)
            {
                byte tmp = bytes[first];
                bytes[first] = bytes[last];
                bytes[last] = tmp;
                first++;
                last--;
            }
        }
    }
}
