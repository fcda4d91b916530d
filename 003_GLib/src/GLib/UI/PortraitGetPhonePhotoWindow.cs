/*
 * Top-layer window offering two photo sources. TakePhoto requests camera permission, then starts
 * the platform camera and hides the window. GetPhotoInAlbum requests storage-read permission to
 * open the system album, but hides the window straight away.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class PortraitGetPhonePhotoWindow : global::UIWindow
    {
        public GameObject m_content;
        public Texture2D testTexture;
        public void Awake()
        {
            gWindowSorting = Window_Sorting.Window_Sorting_UITop;
        }
        public void TakePhoto()
        {
            GHelp.RequestUserAuthorization("Camera",()=> {

                 PluginPlatform.Instance.Plugin().TakePhoto();
                 // The hide runs inside the authorization callback, so the window stays open until
                 // that callback runs.
                 OnCancel();
            });

        }
        public void GetPhotoInAlbum()
        {
            GHelp.RequestUserAuthorization("ExternalStorageRead", () => {
                PluginPlatform.Instance.Plugin().GetSystemPhoto();
            });
            // This call sits outside the callback, so the window hides at once, whatever the
            // outcome of the permission request.
            OnCancel();
        }
        //打开动画
        public void AnimComeIn()
        {
        }
        //关闭动画
        public void AnimGoOut()
        {
        }

        public void OnCancel()
        {
            Hide(true);
        }
    }
}
