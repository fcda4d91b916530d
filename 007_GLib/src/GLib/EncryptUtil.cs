using System;

namespace GLib
{
    /// <summary>
    /// AES-encrypted asset bundles hide the program's resources. This build decrypts nothing:
    /// the bundles it ships are not encrypted.
    /// </summary>
    public static class EncryptUtil
    {
        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public static byte[] DecryptWithAES(byte[] data, string key)
        {
            throw new NotSupportedException("Encrypted asset bundles are not served by this build; ship the bundle unencrypted.");
        }
    }
}
