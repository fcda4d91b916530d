/*
 * Permission name constants kept in a struct, each string equal to its own field name.
 */
namespace GLib.Common
{
    /// <summary>
    /// 常用权限
    /// </summary>
    public struct PermissionDef
    {
        /// <summary>
        /// Being const, each value is compiled into calling code, so changing one needs those
        /// callers rebuilt.
        /// </summary>
        public const string Camera="Camera";
        public const string Microphone= "Microphone";
        public const string FineLocation = "FineLocation";
        public const string CoarseLocation = "CoarseLocation";
        public const string ExternalStorageRead = "ExternalStorageRead";
        public const string ExternalStorageWrite = "ExternalStorageWrite";
    }
}
