/*
 * Preload progress payload with one float fraction, for example 0.5 at halfway.
 */
namespace GLib.Common
{
    //进度通知 : 0 ~ 1
    public struct SEventResourcePreLoadProgress
    {
        public float nProgress;
    };
}
