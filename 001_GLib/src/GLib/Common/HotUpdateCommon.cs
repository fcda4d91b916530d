namespace GLib.Common
{
    /// <summary>
    /// When isCommonUpdate is set, courseId refers to a common resource.
    /// </summary>
    public class HotUpdateCommon
    {
        /// <summary>
        /// 通用资源Id
        /// </summary>
        public int courseId;

        /// <summary>
        /// 是通用资源
        /// </summary>
        public bool isCommonUpdate;
    }
}
