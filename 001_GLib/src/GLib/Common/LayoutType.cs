//UI修改层次
//获取栈显示第一个
namespace GLib.Common
{
    //自定义层次 
    public enum LayoutType
    {
        /// <summary>
        /// Zero, so an unset LayoutType means user defined.
        /// </summary>
        UserDefined = 0,            //自定义

        //对应UILayer中的三个层次MainUILayer  MainTopLayer  ScreenLayerE
        FullScreen = 1,             //全屏
        TopRetractShowNavig = 2,    //透明其它层 全屏显示不显示导航条
        TopRetract = 3,             //透明其它层 

        BottomRetract = 4,          //透明其它层
        /// <summary>
        /// The target layer comes from elsewhere; this value only selects the move behaviour.
        /// </summary>
        MoveTo = 5,					//移动到指定层次或者指定层次下层
        HalfHaveNotOwnNav = 6,
        HalfHaveOwnNav = 7,
        HalfHaveNotOwnNavBottom = 8,
        WebViewRect = 9,
    }
}
