using System;
using System.Text;

namespace JWT
{
    /// <summary>
    /// Reads the payload of a JSON Web Token ("header.payload.signature", base64url parts).
    /// </summary>
    public static class JsonWebToken
    {
        /// <summary>
        /// Returns the payload's JSON text. The signature is not checked: callers pass
        /// verify = false, and verify = true throws NotSupportedException.
        /// </summary>
        public static string Decode(string token, string key, bool verify)
        {
            if (verify)
                throw new NotSupportedException("JsonWebToken.Decode: signature verification is not supported");
            string[] parts = token.Split('.');
            if (parts.Length != 3)
                throw new ArgumentException("JsonWebToken.Decode: a token has three parts separated by '.'");
            string payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            return Encoding.UTF8.GetString(Convert.FromBase64String(payload));
        }
    }
}
