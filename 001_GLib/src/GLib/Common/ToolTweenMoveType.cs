namespace GLib.Common
{
    //Tween 补间动画
    //设置为操作模式，和配置模式
    public enum ToolTweenMoveType
    {
        /// <summary>
        /// Runs once, using the parameters passed in.
        /// </summary>
        OperateModel = 0,    //操作模式，只执行一次，根据穿过来配置参数，
        Config = 1    //配置模式, 会根据配置表
    }
}
