namespace GLib.Common
{
    //游戏场景加载开始数据事件
    //附带：GameState state
    public struct SEventSenceLoadingData_C
    {
        /// <summary>
        /// Map that is starting to load; the GameState is passed separately.
        /// </summary>
        public uint nMapID;
    }
}
