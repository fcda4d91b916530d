namespace GLib.Boot
{
    /// <summary>
    /// The product's time helper. The boot only calls Init when it starts, and nothing in the
    /// program reads anything from it.
    /// </summary>
    public static class ProductTime
    {
        public static void Init()
        {
        }
    }
}
