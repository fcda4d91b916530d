using System;

namespace JWT
{
    /// <summary>
    /// A token whose signature does not match; JLSDKDev.ValidateJwtToken answers "invalid" for it.
    /// </summary>
    public class SignatureVerificationException : Exception
    {
    }
}
