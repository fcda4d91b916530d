namespace GLib.Common
{
    public enum OpModelMoveType
    {
        None = 0,
        /// <summary>
        /// Word means world-space coordinates.
        /// </summary>
        Word = 1,//全局坐标
        Local = 2,//局部坐标
        /// <summary>
        /// Returns the object to its earlier state.
        /// </summary>
        Back=3,//原来状态
        PlayTimeLine = 4, //播放TimeLine
    }
}
