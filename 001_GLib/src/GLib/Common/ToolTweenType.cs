namespace GLib.Common
{
    //Tween 补间动画
    public enum ToolTweenType
    {
        /// <summary>
        /// Rotation defaults to the object itself.
        /// </summary>
        Rorate = 0,            //旋转如果不操作坐标默认选择自身
        /// <summary>
        /// The object must have a parent.
        /// </summary>
        Move = 1,              //移动,必须有父物体
    }
}
