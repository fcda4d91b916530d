using Google.Protobuf.Reflection;

/// <summary>
/// Protobuf-generated enum; the OriginalName values are the proto names, so do not rename them.
/// </summary>
public enum ExecuteAction
{
    [OriginalName("ExecuteAction_None")]
    /// <summary>
    /// 无意义
    /// </summary>
    None = 0,

    [OriginalName("ExecuteAction_Start")]
    /// <summary>
    /// 开始
    /// </summary>
    Start = 1,
}

namespace GLib.Common
{
    /// <summary>
    /// Returned data and path produced when execution ends.
    /// </summary>
    public class ExecuteOverDef
    {
        public string BackData;

        public string BackPath;
    }
}
