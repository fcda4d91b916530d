/*
 * Load states of a window, from not loading through loading and failure to ready.
 */
namespace GLib.Common
{
    public enum WindowLoadState
    {
        enWLS_LoadingNone = 0,
        enWLS_Loading = 1,
        enWLS_LoadingFail = 2,
        enWLS_Ready = 3,
    };
}
