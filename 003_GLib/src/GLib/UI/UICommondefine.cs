/*
 * Shared UI helpers. They size a GridLayoutGroup for a given number of cells and fill an Image or
 * RawImage with an icon. Icons load either through UIResourceCaches, which records the load
 * against the owning window, or straight from a URL in a WWW coroutine. A loaded asset shows the
 * target object, and an empty name or missing asset hides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using GLib.Common;

namespace GLib.UI
{
    /// <summary>
    /// Serializable pair of icon name and path, so it can be set in the Inspector or in saved data.
    /// </summary>
    [Serializable]
    public class IconData
    {
        public string name;
        public string path;
    }



    public class UICommonFunc
    {
        /// <summary>
        /// Width is the left and right padding plus nCount cells plus the gaps between them. For
        /// example, padding 10+10, cell 100, spacing 5 and nCount 3 give 20+300+10 = 330. With
        /// nCount 0 the Max(0, -1) term drops, leaving only the 20 of padding.
        /// </summary>
        public static float GetUIGridWidth(GridLayoutGroup gridView, int nCount)
        {
            if (gridView == null)
            {
                return 0;
            }
            else
            {
                return gridView.padding.left + gridView.padding.right + gridView.cellSize.x * nCount +
                gridView.spacing.x * System.Math.Max(0, nCount - 1);
            }
        }
        /// <summary>
        /// Same formula along Y, treating the nCount cells as one column. A null grid gives 0.
        /// </summary>
        public static float GetUIGirdHeight(GridLayoutGroup gridView, int nCount)
        {
            if (gridView == null)
            {
                return 0;
            }
            else
            {
                return gridView.padding.top + gridView.padding.bottom + gridView.cellSize.y * nCount +
                gridView.spacing.y * System.Math.Max(0, nCount - 1);
            }

        }
        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="strIconName"></param>
        /// <param name="strPath"></param>
        /// <param name="imgIcon"></param>
        /// <param name="bNativeSize"></param>
        public static bool GetIcon(string strIconName, string strPath, Image imgIcon, GameObject obj = null, bool bNativeSize = false, ZAsyncRequest<Sprite>.OnAsyncLoadFinish callback = null)
        {
            // Returns false only for a null image. Otherwise it returns true at once, before the
            // asynchronous load finishes, and also when an exception is swallowed. The load is
            // recorded against the window that owns obj, or the image's own object when obj is
            // null.
            try
            {
                if (imgIcon == null)
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(strIconName))
                {
                    // The key is strPath followed directly by strIconName with no separator, so
                    // strPath must end with one. For example, "UI/ToolImage/" and "a" give
                    // "UI/ToolImage/a".
                    MonoBehaviourEX<UIResourceCaches>.Instance.GetResourceAsync<Sprite>(obj == null ? imgIcon.gameObject : obj, string.Format("{0}{1}", strPath, strIconName), (path, sp) =>
                    {
                        // The image may have been destroyed before the load completes. Unity's
                        // overloaded null check catches that, and the callback is then skipped.
                        if (imgIcon == null)
                        { return; }
                        if (sp != null)
                        {
                            imgIcon.sprite = sp;
                            imgIcon.gameObject.SetActive(true);
                            if (bNativeSize)
                            {
                                imgIcon.SetNativeSize();
                            }
                        }
                        else
                        {
                            imgIcon.gameObject.SetActive(false);
                        }
                        // The caller's callback also runs when the sprite is null, after the image
                        // has been hidden.
                        if (callback != null)
                        {
                            callback(path, sp);
                        }
                    });
                }
                else
                {
                    imgIcon.gameObject.SetActive(false);
                }
            }
            catch (System.Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Must be run as a coroutine. strIconName is used as the full URL to download. The
        /// callback runs only when a texture was obtained.
        /// </summary>
        public static System.Collections.IEnumerator GetUrlIcon(string strIconName, string strPath, Image imgIcon, GameObject obj = null, bool bNativeSize = false, ZAsyncRequest<Sprite>.OnAsyncLoadFinish callback = null)
        {
            if (imgIcon != null)
            {
                if (!string.IsNullOrEmpty(strIconName))
                {
                    UnityEngine.WWW www = new UnityEngine.WWW(strIconName);
                    yield return www;
                    Texture2D tex2d = www.texture;
                    if (tex2d != null)
                    {
                        // The sprite covers the whole downloaded texture, with its pivot at the
                        // bottom-left corner (0,0).
                        Sprite sp = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0, 0));
                        if (sp != null)
                        {
                            imgIcon.sprite = sp;
                            imgIcon.gameObject.SetActive(true);
                            if (bNativeSize)
                            {
                                imgIcon.SetNativeSize();
                            }
                        }
                        else
                        {
                            TRACE.WarningLn("UICommonFunc:GetIcon sp == null path=" + strIconName, null);
                            imgIcon.gameObject.SetActive(false);
                        }

                        if (callback != null)
                        {
                            callback(strIconName, sp);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks up the icon's full path by id in the scheme center and passes it as the name with
        /// an empty prefix, so the key is that path unchanged.
        /// </summary>
        public static bool GetIconByIconId(int iconId, Image imgIcon, GameObject obj = null, bool bNativeSize = false, ZAsyncRequest<Sprite>.OnAsyncLoadFinish callback = null)
        {
            if (imgIcon == null)
            {
                return false;
            }

            string m_strIconPath = GlobalGame.Instance.SchemeCenter.GetIconInfo().GetIconInfoByID(iconId).IconPath;
            if (!string.IsNullOrEmpty(m_strIconPath))
            {
                UICommonFunc.GetIcon(m_strIconPath, "", imgIcon, obj, bNativeSize, callback);
            }
            else
            {
                imgIcon.gameObject.SetActive(false);
            }

            return true;
        }
        /// <summary>
        /// RawImage counterpart of GetIcon. It follows the same flow, return values and window
        /// recording, but loads a Texture2D into the texture slot.
        /// </summary>
        public static bool GetIcon(string strIconName, string strPath, RawImage imgIcon, GameObject obj = null, bool bNativeSize = false, ZAsyncRequest<Texture2D>.OnAsyncLoadFinish callback = null)
        {
            try
            {
                if (imgIcon == null)
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(strIconName))
                {
                    MonoBehaviourEX<UIResourceCaches>.Instance.GetResourceAsync<Texture2D>(obj == null ? imgIcon.gameObject : obj, string.Format("{0}{1}", strPath, strIconName), (path, sp) =>
                        {
                            if (imgIcon == null)
                            { return; }
                            if (sp != null)
                            {
                                imgIcon.texture = sp;
                                imgIcon.gameObject.SetActive(true);
                                if (bNativeSize)
                                {
                                    imgIcon.SetNativeSize();
                                }
                            }
                            else
                            {
                                imgIcon.gameObject.SetActive(false);
                            }
                            if (callback != null)
                            {
                                callback(path, sp);
                            }
                        });
                }
                else
                {
                    imgIcon.gameObject.SetActive(false);
                }
            }
            catch (System.Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Downloads strIconName as a URL into the RawImage. Unlike the Image version, the callback
        /// runs even when no texture was obtained.
        /// </summary>
        public static System.Collections.IEnumerator GetUrlIcon(string strIconName, string strPath, RawImage imgIcon, string saveFile, bool isSave = false, GameObject obj = null, bool bNativeSize = false, ZAsyncRequest<Texture2D>.OnAsyncLoadFinish callback = null)
        {
            if (imgIcon != null)
            {
                if (!string.IsNullOrEmpty(strIconName))
                {
                    UnityEngine.WWW www = new UnityEngine.WWW(strIconName);
                    yield return www;
                    Texture2D tex2d = www.texture;
                    if (tex2d != null)
                    {
                        imgIcon.texture = tex2d;
                        imgIcon.gameObject.SetActive(true);
                        if (bNativeSize)
                        {
                            imgIcon.SetNativeSize();
                        }

                        if (isSave)
                        {
                            // The downloaded texture is written to saveFile only when isSave is
                            // true.
                            GHelp.SaveTexture2D(tex2d, saveFile);
                        }
                    }
                    if (callback != null)
                    {
                        callback(strIconName, tex2d);
                    }
                }
            }
        }
    }
}
