/*
 * Shows a stack of timed text cells under m_Container, taken from GSpawnPool. CreateChatInfo
 * starts a coroutine on attchedMono that loads a cell, fills its text and function, appends it to
 * m_lstChatCells, trims the oldest past the limit (or all but the newest when multi-display is
 * off) and sets its time last. Cells give themselves back through RecycleChatCell, which returns
 * the object to the pool and drops it from the list. The object is shown when the first cell
 * arrives and hidden when the last one leaves.
 */
using System.Collections;
using System.Collections.Generic;
using GLib;
using UnityEngine;

public class ChatGridEffect : MonoBehaviour
{
    [System.NonSerialized]
    public MonoBehaviour attchedMono;

    public Transform m_Container;
    //协议描述信息预设路径
    public ResourceRef prefabCreatureChatCell;
    //限制温馨提示显示的条数
    public int m_nLimitChatNum = 5;
    public float m_fChildMaxWidth = 300f;
    /// <summary>
    /// Oldest first; cells remove themselves through RecycleChatCell.
    /// </summary>
    public List<ChatGridEffectCell> m_lstChatCells;

    public void OnDestroy()
    {
        RecycleAllChat();
    }

    public void CreateChatInfo(string szText, int nTime, string szFunc, bool bMultyDiaplay)
    {
        if (m_lstChatCells == null)
            m_lstChatCells = new List<ChatGridEffectCell>();

        // Nothing is shown when no attached MonoBehaviour is set.
        if (attchedMono != null)
            attchedMono.StartCoroutine(CreateChatCellAsync(szText, nTime, szFunc, bMultyDiaplay));
    }

    public void RecycleAllChat()
    {
        if (m_lstChatCells == null)
            return;

        int nListCount = m_lstChatCells.Count;

        if (nListCount > 0)
        {
            // Walks backwards because each Recycle removes the cell from this list.
            for (int i = nListCount - 1; i >= 0; i--)
            {
                m_lstChatCells[i].Recycle();
            }
        }
    }

    public void RecycleChatCell(ChatGridEffectCell cell)
    {
        GSpawnPool.Instance.RecycleGameObjectItemToCaches(prefabCreatureChatCell.path, cell.gameObject, true, true);
        m_lstChatCells.Remove(cell);

        if (m_lstChatCells.Count == 0)
            SetVisible(false);
    }

    IEnumerator CreateChatCellAsync(string szText, int nTime, string szFunc, bool bMultyDiaplay)
    {
        if (szText == null || prefabCreatureChatCell == null)
        {
            yield break;
        }

        var m_ChatCellRequest = GSpawnPool.Instance.GetItemAsyncToParent(prefabCreatureChatCell.path, m_Container, RunnablePriority.Low);
        yield return m_ChatCellRequest;
        if (m_ChatCellRequest.asset != null)
        {
            ChatGridEffectCell cell = m_ChatCellRequest.asset.GetComponent<ChatGridEffectCell>();
            if (cell != null)
            {
                cell.m_parent = this;
                cell.mFunc = szFunc;
                cell.mText = szText;
                cell.gameObject.SetActive(true);

                // Turned on before the add, so the first cell makes the object visible.
                if (m_lstChatCells.Count == 0)
                    SetVisible(true);

                m_lstChatCells.Add(cell);
                // Only the oldest cell goes: with a limit of 5, adding the sixth recycles index 0.
                if (m_lstChatCells.Count > m_nLimitChatNum && m_nLimitChatNum > 0)
                    m_lstChatCells[0].Recycle();

                // 对于收到的提示，只现在当前的最新一个
                if (!bMultyDiaplay)
                {
                    // Starts at Count - 2 to keep the newest cell.
                    for (int i = m_lstChatCells.Count - 2; i >= 0; i--)
                    {
                        m_lstChatCells[i].Recycle();
                    }
                }
                // Set last: a time of zero or less (other than -1) recycles the cell, which must
                // by then be in the list.
                cell.mTime = nTime;
            }
        }

        // Returns the request after every load, including one whose asset or component is missing.
        m_ChatCellRequest.Recycle();
    }

    public void SetVisible(bool enable)
    {
        if (this.gameObject.activeSelf != enable)
        {
            this.gameObject.SetActive(enable);
        }
    }
}
