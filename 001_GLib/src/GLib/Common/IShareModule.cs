/*
 * Share actions built from share content: a share menu, a share view, or a WX mini program.
 */
using UnityEngine;
namespace GLib.Common
{
    public interface IShareModule
    {
        void ShowShareMeun(ShareContentDef shareContentDef);

        void ShowShareView(ShareContentDef shareContentDef);

        void ShareWXMiniProgram(ShareContentDef shareContentDef);

    }

}
