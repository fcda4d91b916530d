/*
 * Shows a photo after ShowWindow. With no URL the screen is captured through the main camera;
 * otherwise a texture is loaded from the URL. The texture may then be saved to the gallery after a
 * permission request, fades in, stays for showTime seconds on a timer and shrinks away, after
 * which TAKE_PHOTO_RESULT fires and the window is hidden with destroy. A failed capture or load
 * fires the same event at once, and null data only hides the window.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;
using GLib.Render;

namespace GLib.UI
{
    /// <summary>
    /// 拍照窗口
    /// </summary>
    public class TakePhotoWindow : UIWindow, ITimerHandler, ICaptureScreenCallback
    {
        public Image m_blackBG;
        public Image m_photo;
        /// <summary>
        /// Request data kept for the whole sequence; canSave, showTime and isFullWindow are read
        /// after the capture or load finishes.
        /// </summary>
        private cmd_CreateTakePhotoWindow m_data;

        public void Awake()
        {
            gWindowSorting = Window_Sorting.EXTREME_HIGH__TOUCH_SCREEN;
        }

        /// <summary>
        /// 显示拍照成功窗口
        /// </summary>
        public void ShowWindow(cmd_CreateTakePhotoWindow data)
        {
            m_data = data;
            StartTakePhoto();
        }

        private void StartTakePhoto()
        {
            if (m_data == null)
            {
                Hide();
                return;
            }
            if (string.IsNullOrEmpty(m_data.url))
            {
                Screenshot();
            }
            else
            {
                TakePhoto();
            }
        }

        private void Screenshot()
        {
            // The black background is made fully transparent before capture and turns opaque again
            // once the photo has faded in.
            m_blackBG.color = new Color(m_blackBG.color.r, m_blackBG.color.g, m_blackBG.color.b, 0);
            RectTransform canvaRect = transform as RectTransform;
            // The capture area is the whole canvas rect; the result arrives in OnCaptureSuccess or
            // OnCaptureScreenFailed.
            GlobalGame.Instance.ControlManager.GetCaptureScreenController().CaptureScreenToTexture2D(new Rect(0, 0, canvaRect.rect.width, canvaRect.rect.height), CameraMgr.Instance.GetMainCamera(), this);
        }

        private void TakePhoto()
        {
            MonoBehaviourEX<UIHelper>.Instance.LoadFileTexture(m_data.url, (texture) =>
            {
                if (m_data.canSave)
                {
                    SavePhoto(texture);
                }
                ShowPhoto(texture);
            });
        }

        private void SavePhoto(Texture2D texture)
        {
            if (texture == null)
            {
                TRACE.TraceLn("===截图失败");
                return;
            }
            string temp_name;
            // Saving and adding to the gallery run only inside the callback given to
            // RequestUserAuthorization.
            GHelp.RequestUserAuthorization("ExternalStorageRead", () =>
            {
                temp_name = GHelp.SaveTexture2D(texture);
                TRACE.TraceLn("===截图文件夹：" + temp_name);
                PluginPlatform.Instance.Plugin().addImageToGallery(temp_name);
            }, null);
        }

        private Sprite TextureToSprite(Texture2D texture)
        {
            // Uses the whole texture with a centred pivot at 100 pixels per unit.
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
        }

        private void ShowPhoto(Texture2D texture)
        {
            int showTime;
            if (texture == null)
            {
                TRACE.TraceLn("===截图失败");
                GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT, EVENT_SOURCE.EVENT_SOURCE_PLATFORM, 0, "takePhotoCode");
                Hide(true);

            }
            else
            {
                m_photo.sprite = TextureToSprite(texture);
                showTime = m_data.showTime;
                RectTransform canvaRect = transform as RectTransform;
                // A full-window photo is stretched to the canvas size; otherwise it takes the
                // texture's own pixel size.
                if (m_data.isFullWindow)
                {
                    m_photo.GetComponent<RectTransform>().sizeDelta = new Vector2(canvaRect.rect.width, canvaRect.rect.height);
                }
                else
                {
                    m_photo.SetNativeSize();
                }

                TRACE.TraceLn("===展示图片");
                PropertyTween<float>.Tween<TweenImageAlpha>(m_photo.gameObject, 0, 1, 0.3f, 0, () =>
                {
                    if (m_data.showTime <= 0)
                    {
                        // 打开相机不传展示时间的话 默认3秒
                        showTime = 3;
                    }
                    m_blackBG.color = new Color(m_blackBG.color.r, m_blackBG.color.g, m_blackBG.color.b, 1);
                    // Example: a showTime of 0 or less becomes 3, so the timer fires after 3000
                    // ms. Timer ID 0 matches the one ClosePhoto removes.
                    GlobalGame.Instance.TimerManager.AddTimer(this, 0, showTime * 1000, "计时器");
                });

            }
        }

        public void OnTimer(TimerInfo ti)
        {
            ClosePhoto();
        }

        private void ClosePhoto()
        {
            // The timer is removed first so it cannot fire again while the photo shrinks from full
            // scale to zero over 0.3 seconds.
            GlobalGame.Instance.TimerManager.RemoveTimer(this, 0);
            PropertyTween<Vector3>.Tween<TweenScale>(m_photo.gameObject, Vector3.one, Vector3.zero, 0.3f, 0, () =>
            {
                GHelp.FireExecute(ONLINE_EVENT.ONLINE_EVENT_TAKE_PHOTO_RESULT, EVENT_SOURCE.EVENT_SOURCE_PLATFORM, 0, "takePhotoCode");
                Hide(true);
            });
        }

        /// <summary>
        /// Follows the same path as a URL load: an optional save, then the photo is shown.
        /// </summary>
        public void OnCaptureSuccess(string filePath, Texture2D tex)
        {
            if (m_data.canSave)
            {
                SavePhoto(tex);
            }
            ShowPhoto(tex);
        }

        /// <summary>
        /// On failure the window hides and the result event fires, with saving on or off.
        /// </summary>
        public void OnCaptureScreenFailed(string errorString)
        {
            if (m_data.canSave)
            {
                SavePhoto(null);
            }
            ShowPhoto(null);
        }
    }
}
