namespace GLib
{
    /// <summary>
    /// The short forms of IEventEngine's subscription calls that the render side's steps use:
    /// without a source id (0: from every sender) and without a description.
    /// </summary>
    public static class EventEngineExtensions
    {
        public static bool Subscibe(this IEventEngine engine, IEventExecuteSink pSink, ushort wEventID, byte bSrcType, uint dwSrcID = 0)
        {
            return engine.Subscibe(pSink, wEventID, bSrcType, dwSrcID, "");
        }

        public static bool UnSubscibe(this IEventEngine engine, IEventExecuteSink pSink, ushort wEventID, byte bSrcType)
        {
            return engine.UnSubscibe(pSink, wEventID, bSrcType, 0);
        }
    }
}
