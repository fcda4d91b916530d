/*
 * Tracks when windows were hidden and destroys root windows that stay hidden longer than
 * REGULAR_RECYC_TIME. OnWindowHided and OnWindowDestroyed keep a hide timestamp per model.
 * RecycleVacantWindow gathers candidates through __GetVacantWin and destroys each through the
 * UIManager. A root is a candidate only when it and all its configured sub-windows are ready, it
 * is neither shown nor showing, it allows auto recycle, and it is not in m_perModels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Profiling;
using UnityEngine.UI;

using GLib;
using GLib.UI;
using GLib.Common;

/// <summary>
/// 空闲窗口回收管理
/// </summary>
internal class CVacantWindowRecycle
{
    /// <summary>
    /// Minimum hidden time, in real-time seconds, before a window can be recycled.
    /// </summary>
    const float  REGULAR_RECYC_TIME = 0.1f;

    /// <summary>
    /// The caller's own dictionary, held by reference, so it always reflects the caller's current
    /// windows.
    /// </summary>
    Dictionary<WindowModel, WindowViewItem> m_diWindowsTab;
    UIManager m_pUIMgr;
    Dictionary<WindowModel, float> m_dictWinHideTime;

    /// <summary>
    /// One list reused by every call. The list returned by __GetVacantWin is refilled on the next
    /// call.
    /// </summary>
    List<UIWindow> lsRet = null;

    public CVacantWindowRecycle(Dictionary<WindowModel, WindowViewItem> diWindowsTab, UIManager pUIMgr)
    {
        this.m_diWindowsTab = diWindowsTab;
        this.m_pUIMgr = pUIMgr;
        m_dictWinHideTime = new Dictionary<WindowModel, float>();
        lsRet = new List<UIWindow>();
        
    }

    /// <summary>
    /// 记录窗口隐藏时间
    /// </summary>
    public void OnWindowHided(WindowModel iWinID)
    {
        // A later hide overwrites the earlier time, so the delay counts from the most recent hide.
        m_dictWinHideTime[iWinID] = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 移除窗口隐藏时间记录
    /// </summary>
    public void OnWindowDestroyed(WindowModel iWinID)
    {
        m_dictWinHideTime.Remove(iWinID);
    }

    /// <summary>
    /// 回收隐藏时间到的窗口： 返回n个实际回收了
    /// </summary>
    public int RecycleVacantWindow( bool bForce )
    {
        var vacantTable = __GetVacantWin(bForce);
        foreach (var vacant in vacantTable)
        {
            m_pUIMgr.DestoryWindow(vacant.gameObject);
        }
        // The returned count is the number of windows passed to DestoryWindow.
        return vacantTable.Count;
    }

    /// <summary>
    /// 获取当前隐藏时间已到的空闲窗口
    /// </summary>
    private List<UIWindow> __GetVacantWin(bool bForce)
    {
        lsRet.Clear();        
        float fRealtimeSinceStartup = Time.realtimeSinceStartup;
        // 所有子窗口存在、并且为 ready 状态
        foreach (var item in m_diWindowsTab)
        {
            var pWindowItem = item.Value;
            if (!pWindowItem.IsReady() || !pWindowItem.IsRootWindow())
            {
                continue;
            }

            // 检查当前窗口 的子节点是否都已经加载完毕
            if (!AllSubIsReady(item.Key))
            {
                continue;
            }

            UIWindow pUIWindow = pWindowItem.m_gameobject.GetComponent<UIWindow>();

            // 非显示、隐藏、非计时中的窗口
            if (pUIWindow == null || pUIWindow.isShow() || !pUIWindow.AutoRecycle() || pUIWindow.gShowing )
            {
                continue;
            }

            // 预加载中的非常驻窗口
            if (m_pUIMgr.m_perModels != null && m_pUIMgr.m_perModels.Contains(pUIWindow.gCurrentModel))
            {
                continue;
            }
                    
            // Force skips the hide-time check, but every filter above still applies.
            if (bForce)
            {
                // 强制回收
                lsRet.Add(pUIWindow);
                continue;
            }

            // 是当前场景保留的窗口、时间到的窗口一同加入回收列表
            float time;
            // A window with no recorded hide time is recycled only when forced. Example: hidden at
            // 5.00, it is kept at 5.05 because 0.05 is not above 0.1, and recycled at 5.20.
            if (m_dictWinHideTime.TryGetValue(pUIWindow.gCurrentModel, out time))
            {
                if (fRealtimeSinceStartup - time > REGULAR_RECYC_TIME)
                {
                    lsRet.Add(pUIWindow);
                }
            }
        }

        return lsRet;
    }
    
    /// <summary>
    /// 检查该窗口下的子节点是否都已经加载完毕
    /// </summary>
    public bool AllSubIsReady(WindowModel parentModel)
    {
        // Returns true when the parent has no config or no sub nodes; entries set to
        // WindowModel.None are ignored.
        UIManager.WindowModelConfig pSubModelConfig = m_pUIMgr.GetWindowModelConfig(parentModel);
        if (pSubModelConfig != null)
        {
            for (int nSubIdx = 0; nSubIdx < pSubModelConfig.subNode.Count; nSubIdx++)
            {
                var subModel = pSubModelConfig.subNode[nSubIdx].winModel;
                if (subModel != WindowModel.None)
                {
                    WindowViewItem pSubItem = null;
                    m_diWindowsTab.TryGetValue(subModel, out pSubItem);
                    // A sub model missing from the table leaves pSubItem null, and it then counts
                    // as not ready.
                    if (pSubItem == null || !pSubItem.IsReady())
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }
}
