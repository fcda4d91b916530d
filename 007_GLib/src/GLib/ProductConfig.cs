namespace GLib
{
    /// <summary>
    /// Build-time product settings.
    /// </summary>
    public static class ProductConfig
    {
        /// <summary>
        /// The client version sent at login and recorded after the first-run file copy.
        /// </summary>
        public const string Version = "1.0.0";
    }
}
