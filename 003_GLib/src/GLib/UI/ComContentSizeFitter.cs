/*
 * Resizes its RectTransform to wrap its active children. ChangeWidhtAndHeight first measures the
 * children, resizing any child ComContentSizeFitter before reading its size, so nested fitters
 * resize bottom-up. It then adds the layout group's padding and spacing, applies the minimums and
 * writes sizeDelta. Only enabled axes change size. Children come from the serialized list when it
 * has entries, otherwise from the direct children of the transform.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI {
/// <summary>
/// UnityBug
/// ConentSizeFitter 不会刷 自己固定
/// </summary>
public class ComContentSizeFitter : MonoBehaviour
{
    /// <summary>
    /// Explicit child fitters to measure; when this is null or empty, all direct children are
    /// measured instead.
    /// </summary>
    [SerializeField]
    private List<ComContentSizeFitter> listChicdRectTran;
    [SerializeField]
    private float m_MinWidth = 60f;
    [SerializeField]
    private float m_MinHeight = 45f;
    [SerializeField]
    private HorizontalLayoutGroup m_HorizontalLayoutGroup;
    [SerializeField]
    private VerticalLayoutGroup m_VerticalLayoutGroup;

    [SerializeField]
    private bool m_IsChangeWidth = false;
    [SerializeField]
    private bool m_IsChangeHeight = false;

    private RectTransform thisRectTranform = null;

    /// <summary>
    /// Transforms whose children can only raise the measured width to their widest child; they add
    /// no height and no count.
    /// </summary>
    [SerializeField]
    private List<Transform> m_WidthAutoTransform;
    /// <summary>
    /// Results of the last measurement, carried from GetValidWidthAndHeight into
    /// ChangeTranSizeFitter.
    /// </summary>
    private float fWidth = 0;
    private float fHeight = 0;
    private int iCount = 0;
    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {

    }

    public List<ComContentSizeFitter> GetListContentSizeFitterEx()
    {
        return listChicdRectTran;
    }

    public void AddConentSizeFitter(ComContentSizeFitter contentSizeFitterEx)
    {
        // Adding the same fitter twice is ignored, so each one is measured once.
        if (!listChicdRectTran.Contains(contentSizeFitterEx))
            listChicdRectTran.Add(contentSizeFitterEx);
    }

    public bool ConentSizeFitterContains(ComContentSizeFitter contentSizeFitterEx)
    {
        if (listChicdRectTran.Contains(contentSizeFitterEx))
        {
            return true;
        }
        return false;
    }

    public void RemoveConentSizeFitter(ComContentSizeFitter contentSizeFitterEx)
    {
        if (listChicdRectTran.Contains(contentSizeFitterEx))
        {
            listChicdRectTran.Remove(contentSizeFitterEx);
        }
    }

    public void ChangeContentWidthAndHeight()
    {
        ChangeWidhtAndHeight();
    }

    public void ChangeWidhtAndHeight()
    {
        GetValidWidthAndHeight();
        ChangeTranSizeFitter(fWidth, fHeight, iCount);
    }

    private void GetValidWidthAndHeight()
    {
        fWidth = 0;
        fHeight = 0;
        // In both modes iCount counts only active children. iCount sets how many spacing gaps are
        // added.
        iCount = 0;

        if (listChicdRectTran != null && listChicdRectTran.Count > 0)
        {
            foreach (var child in listChicdRectTran)
            {
                // Null entries are skipped, and inactive children are neither counted nor resized.
                if(child != null)
                {
                    RectTransform childTran = child.transform as RectTransform;
                    if (childTran.gameObject.activeSelf)
                    {
                        iCount++;
                        ChangeChildContentSizeFitter(child);

                        // With a horizontal group, widths add up and the height is the tallest
                        // child. In every other case, including no group at all, heights add up
                        // and the width is the widest child.
                        if (m_HorizontalLayoutGroup != null)
                        {
                            if (childTran.sizeDelta.y > fHeight)
                            {
                                fHeight = childTran.sizeDelta.y;
                            }
                            fWidth += childTran.sizeDelta.x;
                        }
                        else
                        {
                            if (childTran.sizeDelta.x > fWidth)
                            {
                                fWidth = childTran.sizeDelta.x;
                            }
                            fHeight += childTran.sizeDelta.y;
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < transform.childCount; ++i)
            {
                RectTransform childTran = transform.GetChild(i).transform as RectTransform;
                if (childTran.gameObject.activeSelf)
                {
                    iCount++;
                    // In this mode only children carrying their own fitter are resized before
                    // being measured.
                    ComContentSizeFitter childConentSizeFitterEx = childTran.GetComponent<ComContentSizeFitter>();
                    if (childConentSizeFitterEx != null)
                    {
                        ChangeChildContentSizeFitter(childConentSizeFitterEx);
                    }


                    if (m_HorizontalLayoutGroup != null)
                    {
                        if (childTran.sizeDelta.y > fHeight)
                        {
                            fHeight = childTran.sizeDelta.y;
                        }
                        fWidth += childTran.sizeDelta.x;
                    }
                    else
                    {
                        if (childTran.sizeDelta.x > fWidth)
                        {
                            fWidth = childTran.sizeDelta.x;
                        }
                        fHeight += childTran.sizeDelta.y;
                    }
                }
            }
        }

        // This runs after the main loop, so it can only widen the result.
        if (m_WidthAutoTransform != null && m_WidthAutoTransform.Count > 0)
        {
            foreach (var item in m_WidthAutoTransform)
            {
                for (int i = 0; i < item.childCount; i++)
                {
                    RectTransform childTran = item.GetChild(i).transform as RectTransform;
                    if (childTran.sizeDelta.x > fWidth)
                    {
                        fWidth = childTran.sizeDelta.x;
                    }
                }
            }
        }
    }

    private void ChangeTranSizeFitter(float fWidth, float fHeight, int iCount)
    {
        if (m_HorizontalLayoutGroup != null)
        {
            // Example: two active children 100 and 50 wide, spacing 10, left and right padding 5:
            // width = 150 + 5 + 5 + 10 * (2 - 1) = 170, with spacing counted only between
            // children.
            fWidth = fWidth + m_HorizontalLayoutGroup.padding.left + m_HorizontalLayoutGroup.padding.right + m_HorizontalLayoutGroup.spacing * (iCount - 1);
            fHeight = fHeight + m_HorizontalLayoutGroup.padding.top + m_HorizontalLayoutGroup.padding.bottom;
        }
        else if (m_VerticalLayoutGroup != null)
        {
            fWidth = fWidth + m_VerticalLayoutGroup.padding.left + m_VerticalLayoutGroup.padding.right;
            fHeight = fHeight + m_VerticalLayoutGroup.padding.top + m_VerticalLayoutGroup.padding.bottom + m_VerticalLayoutGroup.spacing * (iCount - 1);
        }

        // Without either layout group, no padding or spacing is added. The minimum clamp runs
        // before the axis flags, so a disabled axis keeps its current size even when that is below
        // the minimum.
        if (fWidth < m_MinWidth)
        {
            fWidth = m_MinWidth;
        }

        if (fHeight < m_MinHeight)
        {
            fHeight = m_MinHeight;
        }

        if (!m_IsChangeWidth)
        {
            // A disabled axis writes back the rect's current size unchanged.
            fWidth = (transform as RectTransform).rect.width;
        }

        if (!m_IsChangeHeight)
        {
            fHeight = (transform as RectTransform).rect.height;
        }

        (transform as RectTransform).sizeDelta = new Vector2(fWidth, fHeight);

    }
    /// <summary>
    /// Recursion point: the child repeats the full measure-and-resize on its own children before
    /// the parent reads its sizeDelta.
    /// </summary>
    public void ChangeChildContentSizeFitter(ComContentSizeFitter contentSizeFitter)
    {
        contentSizeFitter.ChangeContentWidthAndHeight();
    }
}
}
