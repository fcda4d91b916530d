namespace GLib.Common
{
    public enum ParameterType
    {
        /// <summary>
        /// Values are explicit; keep them fixed if they are stored.
        /// </summary>
        DropDown = 0,  //更新参数
        InputField = 1, //输入字段
        BuildBlockInput = 2,   //创建积木的输入
        Text = 3,  //文本
        Statement = 4,  //语句
        Dummy = 5,  //虚拟
    }
}
