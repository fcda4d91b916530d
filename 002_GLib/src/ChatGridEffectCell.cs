/*
 * A pooled chat cell with an optional countdown. mText caps the cell's width at the parent's
 * maximum, and mTime either keeps it shown indefinitely (-1), recycles it at once (zero or less)
 * or starts a one-second repeating timer. OnTimer shows the remaining count and recycles the cell
 * when it reaches zero. Recycle resets the width, kills the timer and hands the cell to its
 * parent.
 */
using GLib;
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

public class ChatGridEffectCell : MonoBehaviour, ITimerHandler
{
    public Text m_TxtChat;
    public Text m_TxtTime;

    private string strFunc;
    private int nShowTime;

    [HideInInspector]
    public ChatGridEffect m_parent;
    /// <summary>
    /// One timer id per cell; killing it before setting restarts the countdown.
    /// </summary>
    private static readonly int GRIDEFFECTCELL_TIMERID = 1;

    public LayoutElement layoutEle;


    public string mText
    {
        set
        {
            if (m_TxtChat != null)
            {
                m_TxtChat.text = value;
                // ChatGridEffect控制格子大小
                if (m_parent == null)
                    m_parent = GetComponentInParent<ChatGridEffect>();

                // Needs a parent, either set by the creator or found above this cell.
                if (m_TxtChat.preferredWidth >= m_parent.m_fChildMaxWidth)
                {
                    // 由任务控制格子大小
                    if (layoutEle == null)
                    {
                        layoutEle = gameObject.AddComponent<LayoutElement>();
                    }
                    // Recycle sets -1, which LayoutElement treats as no preferred width.
                    layoutEle.preferredWidth = m_parent.m_fChildMaxWidth;
                }
            }
        }
    }

    public int mTime
    {
        set
        {
            nShowTime = value;

            if (nShowTime == -1)
                return;

            if (nShowTime <= 0)
            {
                Recycle();
            }
            else
            {
                GHelp.KillTimer(GRIDEFFECTCELL_TIMERID, this);
                if (m_TxtTime != null)
                {
                    m_TxtTime.gameObject.SetActive(true);
                }
                // A repeating timer every 1000 ms, with the time passed as its count.
                GHelp.SetTimer(GRIDEFFECTCELL_TIMERID, 1000, this, value, "ChatGridEffectCell");
            }
        }
    }

    public string mFunc
    {
        set
        {
            strFunc = value;
        }
    }

    public void Recycle()
    {
        if (layoutEle != null)
        {
            // 恢复格子大小
            layoutEle.preferredWidth = -1;
        }
        GHelp.KillTimer(GRIDEFFECTCELL_TIMERID, this);
        // Without a parent the cell is only reset, not returned to the pool.
        if (m_parent != null)
            m_parent.RecycleChatCell(this);
    }

    void OnDestroy()
    {
        GHelp.KillTimer(GRIDEFFECTCELL_TIMERID, this);
    }

    public void OnTimer(TimerInfo ti)
    {
        if (ti.timerId == GRIDEFFECTCELL_TIMERID)
        {
            // Shows remainCount minus one, so a remainCount of 1 displays 0 and recycles the cell.
            int nTxtTime = ti.remainCount - 1;

            if (m_TxtTime != null)
            {
                m_TxtTime.text = nTxtTime.ToString();
            }

            if (nTxtTime == 0)
            {
                if (m_TxtTime != null)
                {
                    m_TxtTime.gameObject.SetActive(false);
                }

                Recycle();
            }
        }
    }

}
