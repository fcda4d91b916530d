/*
 * Manages a fixed number of title slots (TitleCount, here one) under a parent transform, each
 * holding a pooled TitleEffect built from a data string. Every slot keeps four parallel entries:
 * the effect, its data string, whether it should be visible, and whether the effect was built from
 * the current data. New data is built at once only when the slot is visible; otherwise the slot is
 * marked unbuilt and UpdateTitleVisable builds it once it is shown. Effects come from and return
 * to the shared GSpawnPool.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GLib.Common;
using GLib.Render;

namespace GLib.UI
{
    public class TitleEffectManager : MonoBehaviour
    {

        public ResourceRef horizontalGroupContainerPrefab;

        public ResourceRef verticalGroupContainerPrefab;

        public ResourceRef textDefaultPrefab;

        public ResourceRef textWithBgImagePrefab;

        public ResourceRef textWithOutlinePrefab;

        public ResourceRef textWithBgImageAndOutlinePrefab;

        public ResourceRef imagePrefab;

        public ResourceRef chatEffectPrefab;

        public Font[] fonts;

        public const string BgImageDirFormat = "UI/Title/{0}";

        public const string IconDirFormat = "UI/Title/{0}";

        public const string PrefabDirFormat = "Prefab/Title/{0}";

        private const int TitleCount = 1;

        private TitleEffect[] m_TitleEffects = new TitleEffect[TitleCount];

        private string[] m_TitleDataStrs = new string[TitleCount];

        private bool[] m_TitleVisibles = new bool[TitleCount];

        /// <summary>
        /// True when the slot holds an effect built from its current data string; false forces a
        /// rebuild on the next show.
        /// </summary>
        private bool[] m_TitleCreated = new bool[TitleCount];

        public Transform m_ParentTran;

        /// <summary>
        /// Statics shared by every instance: the first instance to wake records its parent's
        /// anchors, and ResetRect on any instance restores those values.
        /// </summary>
        private static Vector2 DefaultAchorMin;

        private static Vector2 DefaultAchorMax;

        private static Vector2 DefaultAchoredPos;

        private static bool GetDefaultValue = false;

        public void Awake()
        {
            // Runs once for all instances because GetDefaultValue is static. m_ParentTran must be
            // a RectTransform here. The pool's recycle mode for the default text prefab is also
            // set only this once.
            if (!GetDefaultValue)
            {
                RectTransform rectTran = m_ParentTran as RectTransform;
                DefaultAchorMin = rectTran.anchorMin;
                DefaultAchorMax = rectTran.anchorMax;
                DefaultAchoredPos = rectTran.anchoredPosition;
                MonoBehaviourEX<GSpawnPool>.Instance.SetItemRecyleMode(textDefaultPrefab.path, false);
                GetDefaultValue = true;
            }

        }

        public void ResetRect()
        {
            if (GetDefaultValue)
            {
                RectTransform rectTran = m_ParentTran as RectTransform;
                rectTran.anchorMin = DefaultAchorMin;
                rectTran.anchorMax = DefaultAchorMax;
                rectTran.anchoredPosition = DefaultAchoredPos;
            }
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="titleType"></param>
        /// <param name="titleDataStr"></param>
        public void SetTitle(TitleIndexType titleType,string titleDataStr)
        {
            // Out-of-range indexes and unchanged data are ignored, and titleDataStr must not be
            // null because Equals is called on it. New data on a visible slot rebuilds now. On a
            // hidden slot the old effect stays but is marked stale, so the next show creates a
            // fresh one.
            int idx = (int)titleType;
            if (!CheckTitleIndexValidity(idx))
            {
                return;
            }
            if (titleDataStr.Equals(m_TitleDataStrs[idx]))
            {
                return;
            }
            m_TitleDataStrs[idx] = titleDataStr;
            if (m_TitleVisibles[idx])
            {
                CreateTitle(titleType,titleDataStr);
            }
            else
            {
                if (m_TitleCreated[idx])
                {
                    m_TitleCreated[idx] = false;
                }
            }
        }

        /// <summary>
        /// 批量设置称号
        /// </summary>
        /// <param name="titleDatas"></param>
        /// <param name="visables"></param>
        public void SetTitles(string[] titleDatas,bool[] visables)
        {
            // Both arrays must have exactly TitleCount entries, or the call does nothing.
            if (titleDatas == null || titleDatas.Length != TitleCount)
            {
                return;
            }
            if (visables == null || visables.Length != TitleCount)
            {
                return;
            }
            var length = titleDatas.Length;
            for (int i = 0; i < length; i++)
            {
                // An empty entry clears the slot by recycling its effect and data.
                if (string.IsNullOrEmpty(titleDatas[i]))
                {
                    if (m_TitleEffects[i] != null)
                    {
                        RecycleTitle(i);
                    }
                }
                else
                {
                    // Changed data is stored and built at once if visible; unchanged data only
                    // applies the visibility change.
                    if (!titleDatas[i].Equals(m_TitleDataStrs[i]))
                    {
                        m_TitleDataStrs[i] = titleDatas[i];
                        if (visables[i])
                        {
                            CreateTitle((TitleIndexType)i, titleDatas[i]);
                        }
                        else
                        {
                            // Data changed while becoming hidden. A visible effect is hidden, and
                            // either way the slot is flagged for rebuild, so the next show recreates
                            // it.
                            if (m_TitleVisibles[i])
                            {
                                if (m_TitleEffects[i] != null)
                                {
                                    m_TitleEffects[i].SetVisable(false);
                                }
                                m_TitleCreated[i] = false;
                            }
                            else
                            {
                                m_TitleCreated[i] = false;
                            }
                        }
                        // Visibility is recorded here directly, because UpdateTitleVisable is not
                        // called on this path.
                        m_TitleVisibles[i] = visables[i];
                    }
                    else
                    {
                        UpdateTitleVisable(i, visables[i]);
                    }
                }
            }
        }

        public void SetTitleVisable(TitleIndexType titleType, bool visable)
        {
            int idx = (int)titleType;
            if (!CheckTitleIndexValidity(idx))
            {
                return;
            }
            UpdateTitleVisable(idx,visable);
        }

        public int GetSlibingIndex(int idx)
        {
            // Counts loaded effects in higher-numbered slots. With TitleCount 1 there are none, so
            // it returns 0.
            int returnIndex = 0;
            for (int i = idx + 1; i < TitleCount; i++)
            {
                if (m_TitleEffects[i] != null)
                {
                    if (m_TitleEffects[i].IsLoaded())
                    {
                        returnIndex++;
                    }
                }
            }
            return returnIndex;
        }

        /// <summary>
        /// 移除称号
        /// </summary>
        /// <param name="titleType"></param>
        public void RemoveTitle(TitleIndexType titleType)
        {

            int idx = (int)titleType;
            if (!CheckTitleIndexValidity(idx))
            {
                return;
            }
            if (m_TitleEffects[idx] != null)
            {
                RecycleTitle(idx);
            }
        }

        public void SetVisable(bool visable)
        {
            // Only calls SetActive when the state actually differs.
            if (m_ParentTran.gameObject.activeSelf != visable)
            {
                m_ParentTran.gameObject.SetActive(visable);
            }

        }

        public void Recycle()
        {
            // Restores the shared default anchors and empties every occupied slot; visibility
            // flags are left unchanged.
            ResetRect();
            for (int i = 0; i < m_TitleEffects.Length; i++)
            {
                if (m_TitleEffects[i] != null)
                {
                    RecycleTitle(i);
                }
            }

        }

        [ContextMenu("Debug Check")]
        public void DebugCheck()
        {
            string str = string.Format("Titles; {0}", transform.name);
            for (int i = 0; i < m_TitleDataStrs.Length; i++)
            {
                str = string.Format("{0}; {1}:TitleData:{2}-Visable:{3}", str, i, m_TitleDataStrs[i], m_TitleVisibles[i]);
            }
            Debug.Log(str);
        }

        private void CreateTitle(TitleIndexType titleType, string titleDataStr)
        {
            int idx = (int)titleType;
            // Any existing effect in the slot goes back to the pool before a fresh one is taken,
            // so a slot never holds two.
            if (m_TitleEffects[idx] != null)
            {
                m_TitleEffects[idx].Recycle();
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<TitleEffect>(m_TitleEffects[idx]);
            }
            m_TitleEffects[idx] = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<TitleEffect>();
            // The effect receives this manager and its slot index.
            m_TitleEffects[idx].SetTitleEffectManager(this);
            m_TitleEffects[idx].Create(titleDataStr,idx);
            m_TitleCreated[idx] = true;
        }

        private void RecycleTitle(int idx)
        {
            // Callers check that the slot is non-null first. The data is cleared as well, so
            // setting the same string again afterwards counts as a change.
            m_TitleEffects[idx].Recycle();
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<TitleEffect>(m_TitleEffects[idx]);
            m_TitleEffects[idx] = null;
            m_TitleDataStrs[idx] = null;
            m_TitleCreated[idx] = false;
        }

        private bool CheckTitleIndexValidity(int idx)
        {
            if (idx < 0 || idx >= TitleCount)
            {
                return false;
            }
            return true;
        }

        private void UpdateTitleVisable(int idx,bool visable)
        {
            // Acts only on a change. Showing builds the effect if the slot is stale and otherwise
            // re-shows it. Hiding keeps the effect so a later show can reuse it.
            if (visable != m_TitleVisibles[idx])
            {
                if (visable)
                {
                    if (!m_TitleCreated[idx])
                    {
                        CreateTitle((TitleIndexType)idx, m_TitleDataStrs[idx]);
                    }
                    else
                    {
                        // m_TitleCreated being true means an effect exists in this slot.
                        m_TitleEffects[idx].SetVisable(true);
                    }
                }
                else
                {
                    if (m_TitleEffects[idx] != null)
                    {
                        m_TitleEffects[idx].SetVisable(false);
                    }
                }
                m_TitleVisibles[idx] = visable;
            }
        }
    }
}
