/*
 * Command deriving from cmd_AsyncBase that carries a guide place type, an image path and an
 * integer delay.
 */
namespace GLib.Common
{
    public class UIGuideInfo : cmd_AsyncBase
    {
        //所有框架UI引导
        public UIGuidePlaceType PlaceType;
        public string ImgPath;
        public int DelayTime;
    }
}
