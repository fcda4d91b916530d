/*
 * Loads a main window prefab and the prefabs of its configured sub-windows asynchronously,
 * instantiates them, and records progress in the UIManager's WindowViewItem entries. Create must
 * run first: it stores the configs, finds which sub-window (if any) was requested, and registers
 * the caller's callback. Start then runs the __LoadWindow coroutine on the UIManager and marks the
 * main item's m_pCreator; Stop can cancel the coroutine. The coroutine loads the main prefab and
 * the requested sub-window together, builds the main container, attaches the requested sub-window
 * and fires the requested window's callback, then loads and attaches the remaining sub-windows. A
 * missing asset marks the main item and all sub items as failed, and __LoadWindow then destroys
 * the partial window. A window goes either under the UI container or under a 3D parent transform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GLib;
using GLib.UI;
using GLib.Common;
using UnityEngine.UI;


// 1. 资源异步加载，窗口的加载状态更改以及回调
// 2. 异步创建子窗口
// 3. 支持以 2D UGUI 方式加载窗口，也支持将窗口加载到3D物体中去

/// <summary>
/// 异步窗口加载和创建
/// </summary>
internal class CAsyncWinCreateRoutine
{
    /// <summary>
    /// Config of the main window shared by every step; its winModel selects the root WindowViewItem
    /// and its subNode lists every sub-window.
    /// </summary>
    UIManager.WindowModelConfig m_pMainConfig       = null;
    /// <summary>
    /// Set by __SetupSubWinConfig only when the requested model is a sub-window. When the main
    /// window itself was requested it stays null, and that null selects the main-only path
    /// throughout the coroutine.
    /// </summary>
    UIManager.SonWindowNode     m_pSubWinConfig     = null;
    /// <summary>
    /// Handle returned by UIManager.StartCoroutine, kept so Stop can cancel the load; __LoadWindow
    /// clears it when it finishes.
    /// </summary>
    Coroutine                   m_coLoadingRoutine  = null;
    
    /// <summary>
    /// The model the caller asked for: either the main window's model or one of its sub-windows'
    /// models.
    /// </summary>
    WindowModel                 m_WinModel;


    bool    m_bReturnSucc           = true;
    /// <summary>
    /// When true, the main window is shown through ShowWindow right after the first callback and
    /// queued commands, before the other sub-windows load.
    /// </summary>
    bool    m_bVisableWhenCreate;
    UIManager m_pUIMgr;

    public CAsyncWinCreateRoutine()
    {
    }

    /// <summary>
    /// 异步加载窗口第一步, 初始化，设置必要参数
    /// </summary>
    public bool Create(UIManager pUIMgr, UIManager.WindowModelConfig pMainConfig, WindowModel enLoadModel, WindowLoadCall pCall, bool bVisableWhenCreate)
    {
        // Create does not start loading. It returns false, and registers no callback, when
        // enLoadModel belongs neither to pMainConfig nor to its subNode, or when the UIManager has
        // no view item for it.
        m_WinModel = enLoadModel;
        m_bVisableWhenCreate = bVisableWhenCreate;
        m_pMainConfig = pMainConfig;
        m_pUIMgr = pUIMgr;

        // 初期化-查找子窗口配置
        if (!__SetupSubWinConfig())
        {
            TRACE.ErrorLn("查找子窗口配置时, 发生异常!  子窗口id:" + enLoadModel.ToString());
            return false;
        }


        // 检查-窗口列表
        WindowViewItem pWndView = m_pUIMgr.GetWindowItem(enLoadModel);
        if (pWndView == null)
        {
            TRACE.ErrorLn("无法找到回调的子窗口, 将导致回调不执行.  子窗口id:" + enLoadModel.ToString());
            return false;
        }

        // The callback goes onto the requested window's own view item, so a request for a
        // sub-window is answered once that sub-window is attached, not when the main container is
        // ready.
        pWndView.AddCallback(pCall);

        return true;
    }

    /// <summary>
    /// 查找子窗口配置
    /// </summary>
    private bool __SetupSubWinConfig()
    {
        // Example: main A has subs B and C. Asking for A leaves m_pSubWinConfig null, asking for C
        // stores C's node, and asking for D finds nothing and returns false.
        if (m_pMainConfig.winModel == m_WinModel)
        {
            return true;
        }
        else
        {
            foreach (var SubCfg in m_pMainConfig.subNode)
            {
                if (SubCfg.winModel == m_WinModel)
                {
                    m_pSubWinConfig = SubCfg;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Fails the whole group, not just the requested window: the main item and every configured sub
    /// item that has a view item become enWLS_LoadingFail. __LoadWindow reads the main item's state
    /// afterwards to decide whether to destroy the window.
    /// </summary>
    void __SetResultAsFail()
    {
        WindowViewItem pMainWnd = m_pUIMgr.GetWindowItem(m_pMainConfig.winModel);
        if(pMainWnd != null)
        {
            pMainWnd.m_enState = WindowLoadState.enWLS_LoadingFail;
        }

        foreach(var node in m_pMainConfig.subNode)
        {
            WindowViewItem pView = m_pUIMgr.GetWindowItem(node.winModel);
            if (pView != null)
            {
                pView.m_enState = WindowLoadState.enWLS_LoadingFail;
            }
        }
    }

    /// <summary>
    /// 获取窗口的 Load时所需要的数据
    /// </summary>
    private bool __GetWinViewItem( out WindowViewItem pMainWnd, out WindowViewItem pCurrentSubWnd )
    {
        // Returns false if the requested sub-window or the main window has no view item. With no
        // sub config, pCurrentSubWnd is null and only the main item matters. Out parameters must
        // be assigned on every path, hence pMainWnd = null before the early return.
        if(m_pSubWinConfig == null)
        {
            pCurrentSubWnd = null;
        }
        else
        {
            pCurrentSubWnd = m_pUIMgr.GetWindowItem(m_pSubWinConfig.winModel);
            if (pCurrentSubWnd == null)
            {
                pMainWnd = null;
                return false;
            }
        }
        
        pMainWnd = m_pUIMgr.GetWindowItem(m_pMainConfig.winModel);

        return (pMainWnd != null);
    }

    /// <summary>
    /// 异步加载窗口第二步(可选)， 创建主容器
    /// </summary>
    private bool __CreateMainWnd(WindowViewItem pWndView, GameObject pWndPrefab )
    {
        // Instantiates the loaded main prefab; a null result ends creation before anything is
        // parented or cached.
        var objInstantiate = GameObject.Instantiate(pWndPrefab) as GameObject;
        if (objInstantiate == null)
        {
            TRACE.ErrorLn("创建预置窗口失败,  enWinModel:" + m_pMainConfig.winModel.ToString());
            return false;
        }
        // A 3D parent set on the view item wins over the UI container; passing false keeps the
        // prefab's local layout instead of its world position.
        if (pWndView.m_target3DParent != null)
        {
            objInstantiate.transform.SetParent(pWndView.m_target3DParent, false);
        }
        else
        {
            objInstantiate.transform.SetParent(m_pUIMgr.GetWindowsContainer().transform, false);
        }

        // The cache key is the requested model's name, which is the sub-window's name when a
        // sub-window was requested.
        m_pUIMgr.AddWindowToCache(m_WinModel.ToString(), objInstantiate);

        UIWindow pUIWindow = objInstantiate.GetComponent<UIWindow>();
        if (pUIWindow != null)
        {
            // The object is active while its canvas and components are set up. The check further
            // down always leaves it inactive, so it stays hidden until something shows it.
            if (!objInstantiate.activeSelf)
                objInstantiate.SetActive(true);

            var pCanvas = pUIWindow.GetComponent<Canvas>();
            if (pCanvas != null)
            {
                pUIWindow.m_Canvas = pCanvas;

                // 窗口排序方式
                pCanvas.overrideSorting = false;

                // Windows with UICommonWindow or UISubCommonWindow keep overrideSorting off and
                // follow hierarchy order; every other window gets its own sortingOrder from
                // gWindowSorting.
                if (pUIWindow.GetComponent<UICommonWindow>() != null || pUIWindow.GetComponent<UISubCommonWindow>() != null)
                {
                    // 不改变，默认走Transform顺序
                }
                else
                {
                    // 自定义排序
                    pCanvas.overrideSorting = true;
                    pCanvas.sortingOrder = (int)pUIWindow.gWindowSorting;
                }
            }

            pUIWindow.gCurrentModel = m_pMainConfig.winModel;
            pUIWindow.Update3DUIPosition(pWndView.m_TargetPosition);

            // 核心控制窗口挂接上事件接口

            CWindowRoot pWinRoot = objInstantiate.GetComponent<CWindowRoot>();
            // Makes sure a CWindowRoot exists on the instance and points at this UIWindow.
            if (pWinRoot == null)
                pWinRoot = objInstantiate.AddComponent<CWindowRoot>();
            pWinRoot.rootWindow = pUIWindow;
        }

        if(objInstantiate.activeSelf)
            objInstantiate.SetActive(false);

        // 赋值进结构体
        pWndView.SettingWindowViewItem(objInstantiate, objInstantiate);

        // The main container is stored as both its own parent and its own object, and only then
        // marked enWLS_Ready.
        pWndView.m_enState = WindowLoadState.enWLS_Ready;

        return true;
    }

    /// <summary>
    /// 异步加载第二步（可选）, 加载当前窗口 AB 资源协程
    /// </summary>
    private IEnumerator __LoadWindow()
    {  
        // Runs the whole load and then cleans up. Clearing m_pCreator unlinks this routine from
        // the main item. A failed load destroys the created parent object if there is one, and
        // otherwise destroys by model.
        yield return __LoadWindowImp();

        var pMainViewItem = m_pUIMgr.GetWindowItem(m_pMainConfig.winModel);
        if(pMainViewItem != null)
        {
            pMainViewItem.m_pCreator = null;
            if (pMainViewItem.m_enState == WindowLoadState.enWLS_LoadingFail)
            {
                if (pMainViewItem.m_parentGameobject != null)
                {
                    m_pUIMgr.DestoryWindow(pMainViewItem.m_parentGameobject);
                }
                else
                {
                    m_pUIMgr.DestoryWindowModelByLoad(m_pMainConfig.winModel);
                }
            }
        }

        // Cleared so a later Stop does nothing.
        m_coLoadingRoutine = null;
    }

    /// <summary>
    /// 异步加载第二步（可选）, 加载当前窗口 AB 资源协程实现
    /// </summary>
    private IEnumerator __LoadWindowImp()
    {
        // 获取ViewItem
        WindowViewItem pMainWnd;
        WindowViewItem pCurrentSubWnd;
        // The first lookup fails before any state is changed, so the items keep their previous
        // states.
        if (!__GetWinViewItem(out pMainWnd, out pCurrentSubWnd))
        {
            TRACE.ErrorLn("获取WinViewItem状态为enWLS_LoadingSelf时发生异常    1");
            yield break;
        }

        // 设置 loading 状态
        pMainWnd.m_enState = WindowLoadState.enWLS_Loading;
        // The requested sub item is marked as loading together with the main item; other
        // sub-windows are marked later, in __CreateOtherSubWindows.
        if (pCurrentSubWnd != null)
        {
            pCurrentSubWnd.m_enState = WindowLoadState.enWLS_Loading;
        }

        // 异步加载
        if (UIManager.Instance.gPrintLoadTime == 1)
        {
            // Timing only runs when gPrintLoadTime is 1. The start time is stored per model in
            // gAeetLoadTime and overwritten on each load.
            if (UIManager.Instance.gAeetLoadTime.ContainsKey(m_pMainConfig.winModel))
            {
                UIManager.Instance.gAeetLoadTime[m_pMainConfig.winModel] = Time.realtimeSinceStartup;
            }
            else
            {
                UIManager.Instance.gAeetLoadTime.Add(m_pMainConfig.winModel, Time.realtimeSinceStartup);
            }
        }
        
        // The main request starts before the sub request, so both assets load at once. Waiting on
        // the sub request first and then the main one adds no time beyond the slower load.
        GAssetRequest<GameObject> pMainWndReq = GResources.LoadAsync<GameObject>(m_pMainConfig.prefab.path);

        GAssetRequest<GameObject> pSubWndReq  = null;

        // 如果需要加载子窗口
        if (m_pSubWinConfig != null)
        {
            if (UIManager.Instance.gPrintLoadTime == 1)
            {
                if (UIManager.Instance.gAeetLoadTime.ContainsKey(m_pSubWinConfig.winModel))
                {
                    UIManager.Instance.gAeetLoadTime[m_pSubWinConfig.winModel] = Time.realtimeSinceStartup;
                }
                else
                {
                    UIManager.Instance.gAeetLoadTime.Add(m_pSubWinConfig.winModel, Time.realtimeSinceStartup);
                }

            }
            pSubWndReq = GResources.LoadAsync<GameObject>(m_pSubWinConfig.prefab.path);

            yield return pSubWndReq;

            // 同时等待处理
            yield return pMainWndReq;            
           
            // Elapsed time is now minus the stored start; for example, a start of 10.0 and a now
            // of 10.4 print 0.4 seconds.
            if (UIManager.Instance.gPrintLoadTime == 1)
            {
                float tmpSub = Time.realtimeSinceStartup;
                float tmpSubMain = 0;
                UIManager.Instance.gAeetLoadTime.TryGetValue(m_pMainConfig.winModel, out tmpSubMain);
                float tmpSubSub = 0;
                UIManager.Instance.gAeetLoadTime.TryGetValue(m_pSubWinConfig.winModel, out tmpSubSub);

                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Debug.LogError("AssetLoad Finish+(" + m_pMainConfig.winModel.ToString() + "):" + (tmpSub - tmpSubMain).ToString() + " Sub(" + m_pSubWinConfig.winModel.ToString() + ")Time:" + (tmpSub - tmpSubSub).ToString());
                }
                else
                {
                    TRACE.ErrorLn("AssetLoad Finish+(" + m_pMainConfig.winModel.ToString() + "):" + (tmpSub - tmpSubMain).ToString() + " Sub(" + m_pSubWinConfig.winModel.ToString() + ")Time:" + (tmpSub - tmpSubSub).ToString());
                }

            }

            // The sub asset is checked before the main one. A missing asset fails the whole group
            // and ends, and __LoadWindow then destroys what exists.
            if (pSubWndReq.asset == null)
            {
                TRACE.WarningLn("CAsyncWinCreateRoutine.__LoadWindowImp    pSubWndReq.asset == null" + m_pSubWinConfig.prefab.path);
                __SetResultAsFail();
                yield break;
            }
        }
        else
        {
            // 等待主窗口加载
            yield return pMainWndReq;
            if (UIManager.Instance.gPrintLoadTime == 1)
            {
                float tmpSub = Time.realtimeSinceStartup;
                float tmpSubMain = 0;
                UIManager.Instance.gAeetLoadTime.TryGetValue(m_pMainConfig.winModel, out tmpSubMain);

                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Debug.LogError("AssetLoad Finish+(" + m_pMainConfig.winModel.ToString() + "):" + (tmpSub - tmpSubMain).ToString());
                }
                else
                {
                    TRACE.ErrorLn("AssetLoad Finish+(" + m_pMainConfig.winModel.ToString() + "):" + (tmpSub - tmpSubMain).ToString());
                }

            }
        }        
        
       
        // A missing main asset fails every item and ends before anything is instantiated.
        if (pMainWndReq.asset == null)
        {
            TRACE.WarningLn("CAsyncWinCreateRoutine.__LoadWindowImp    pMainWndReq.asset == null   path:" + m_pMainConfig.prefab.path);
            __SetResultAsFail();
            yield break;
        }

        // 再获取一次 ViewItem，防止协程运行的时候，pasWinViewList[enWinModel]内容改变
        if (!__GetWinViewItem(out pMainWnd, out pCurrentSubWnd))
        {
            // A second lookup is needed because items can be replaced or removed during the
            // yields. If they are gone, the coroutine ends without marking any failure.
            yield break;
        }

        // 创建容器实例
        bool bSucc = __CreateMainWnd( pMainWnd, pMainWndReq.asset );
        // The main request is recycled right after instantiation, whether or not creation
        // succeeded.
        pMainWndReq.Recycle();
        if (!bSucc)
        {
            __SetResultAsFail();
            yield break;
        }
        // 创建子窗口
        if (m_pSubWinConfig != null)
        {
            // Passes false so __CreateSubWnd does not fire the callback; the requested
            // sub-window's callback is invoked below, in the same place as the main-only case.
            bSucc = __CreateSubWnd(pMainWnd.m_gameobject, m_pSubWinConfig, pSubWndReq.asset, pCurrentSubWnd, m_WinModel, false);
            pSubWndReq.Recycle();
            if (!bSucc)
            {
                __SetResultAsFail();
                yield break;
            }
        }
               
        // 回调
        try
        {
            TRACE.TraceLn(string.Format("窗口AB加载完成:{0}  时间:{1}", m_pMainConfig.winModel.ToString(), Api.GetTickCount()));
            // Only the requested window's callback runs: the sub item's when a sub-window was
            // requested, otherwise the main item's. Exceptions thrown by a callback are caught, so
            // commands, showing and the other sub-windows still go ahead.
            if (m_pSubWinConfig != null)
            {
                pCurrentSubWnd.callback(pCurrentSubWnd.m_parentGameobject, pCurrentSubWnd.m_gameobject);
            }
            else
            {
                pMainWnd.callback(pMainWnd.m_parentGameobject, pMainWnd.m_gameobject);
            }
        }
        catch (Exception e)
        {
        }

        // The total is measured from gLoadTime's entry for the main model; when that entry is
        // absent, tmp stays 0 and the printed value is the full realtimeSinceStartup.
        if (UIManager.Instance.gPrintLoadTime == 1)
        {
            float tmp = 0;
            UIManager.Instance.gLoadTime.TryGetValue(m_pMainConfig.winModel, out tmp);
            float fNow = Time.realtimeSinceStartup;
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                Debug.LogError("主窗口及第一子窗口(" + m_pMainConfig.winModel.ToString() + ")加载时间：" + (fNow - tmp).ToString());
            }
            else
            {
                TRACE.ErrorLn("主窗口及第一子窗口(" + m_pMainConfig.winModel.ToString() + ")加载时间：" + (fNow - tmp).ToString());
            }
        }

        // 发送命令
        Queue<WindowViewCommand> qCmdList;
        // Commands queued for the main model are handed to UICommandHandlerAsync together with the
        // main UIWindow.
        if (UIManager.Instance.commands.TryGetValue(m_pMainConfig.winModel, out qCmdList))
        {
            UICommandHandlerAsync.Instance.onCommandsDelay(qCmdList, pMainWnd.m_gameobject.GetComponent<UIWindow>());
        }
        

        // Showing happens before the other sub-windows load, so the main window and the requested
        // sub-window can appear first.
        if (m_bVisableWhenCreate)
        {
            m_pUIMgr.ShowWindow(pMainWnd.m_gameobject);
        }
        // 异步创建其他子窗口
        yield return __CreateOtherSubWindows();

        // Fetched again because __CreateOtherSubWindows yields. If the main item is gone or no
        // longer ready, AssignmentNode and the final timing are skipped.
        pMainWnd = m_pUIMgr.GetWindowItem(m_pMainConfig.winModel);

        if (pMainWnd == null || !pMainWnd.IsReady())
        {
            yield break;
        }

        //请求关联的UI
        var mainUIWindow = pMainWnd.m_gameobject.GetComponent<UIWindow>();
        if (mainUIWindow != null)
        {
            // AssignmentNode on the main window runs only after every other sub-window has been
            // attempted.
            mainUIWindow.AssignmentNode(pMainWnd.m_gameobject);
        }
        

        if (UIManager.Instance.gPrintLoadTime == 1)
        {
            float tmp = 0;
            UIManager.Instance.gLoadTime.TryGetValue(m_pMainConfig.winModel, out tmp);
            float fNowEnd = Time.realtimeSinceStartup;
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                Debug.LogError("全部加载(" + m_pMainConfig.winModel.ToString() + ")完成时间：" + (fNowEnd - tmp).ToString());
            }
            else
            {
                TRACE.ErrorLn("全部加载(" + m_pMainConfig.winModel.ToString() + ")完成时间：" + (fNowEnd - tmp).ToString());
            }
        }


        
    }

    /// <summary>
    /// 异步加载子窗口前，依据父节点类型，attach到窗口树中
    /// </summary>
    private void __AttachMainWnd(UIManager.SonWindowNode pSubWindowConfig, GameObject pMainWndObj, GameObject pSubWndObj)
    {
        // With a parentModel, the parent node comes through GetNodeByModel's callback and
        // parentPath is looked up under it. If the node or the path is not found, the sub-window
        // is left without a new parent.
        if (pSubWindowConfig.parentModel != WindowModel.None)
        {
            m_pUIMgr.GetNodeByModel<Component>(pSubWindowConfig.parentModel, (Component w) =>
            {
                if (w != null)
                {
                    var wnd = w.transform.Find(pSubWindowConfig.parentPath);
                    if (wnd != null)
                    {
                        pSubWndObj.transform.SetParent(wnd, false);
                    }
                }
            });
        }
        else
        {
            // With no parentModel, parentPath is looked up under the main window; a failed Find
            // leaves the sub-window unparented, while an empty path parents it straight to the
            // main root.
            if (!string.IsNullOrEmpty (pSubWindowConfig.parentPath) )
            {
                var wnd = pMainWndObj.transform.Find(pSubWindowConfig.parentPath);
                if(wnd != null)
                {
                    pSubWndObj.transform.SetParent(wnd, false);                    
                }
            }
            else
            {
                // 留给默认设置, 这样子窗口会直接设置到W_Root下。                
                pSubWndObj.transform.SetParent(pMainWndObj.transform, false);
            }
        }
    }

    /// <summary>
    /// 创建子窗口.  返回true 表示创建成功
    /// </summary>
    private bool __CreateSubWnd(GameObject pMainWndObj, UIManager.SonWindowNode pSubWinConfig, GameObject pSubWndPrefab, WindowViewItem pWndView, WindowModel enWinModel, bool bTriggerLoadCall)
    {
        // Instantiates the sub-window prefab; a null result returns false before the view item is
        // touched.
        var objInstantiate = GameObject.Instantiate(pSubWndPrefab) as GameObject;
        if (objInstantiate == null)
        {
            TRACE.ErrorLn("创建预置窗口失败,  enWinModel:" + enWinModel.ToString());
            return false;
        }

        // 赋值进结构体
        pWndView.SettingWindowViewItem(pMainWndObj, objInstantiate);

        // 子窗口Attch
        __AttachMainWnd(pSubWinConfig, pMainWndObj, objInstantiate);

        // 加载子窗口回调
        var pUIWindow = objInstantiate.GetComponent<UIWindow>();
        if (pUIWindow != null)
        {
            // The sub-window's UIWindow gets the main window object through AssignmentNode.
            pUIWindow.AssignmentNode(pMainWndObj);
        }

        // The state becomes enWLS_Ready before the callback, so the callback already sees the
        // window as ready.
        pWndView.m_enState = WindowLoadState.enWLS_Ready;

        // The callback fires only when bTriggerLoadCall is true; the requested sub-window is
        // called back by __LoadWindowImp instead.
        if (bTriggerLoadCall)
        {
            pWndView.callback(pMainWndObj, objInstantiate);
        }

        // 发送命令
        if (UIManager.Instance.commands.ContainsKey(pSubWinConfig.winModel))
        {
            // Commands queued for the sub model are dispatched with its UIWindow, which is null if
            // the prefab has no UIWindow component.
            UICommandHandlerAsync.Instance.onCommandsDelay(UIManager.Instance.commands[pSubWinConfig.winModel], pUIWindow);
        }
        
        return true;
    }

    /// <summary>
    /// 异步加载子窗口
    /// </summary>
    private IEnumerator __CreateOtherSubWindows()
    {
        // With no configured sub-windows there is nothing more to load.
        if (m_pMainConfig.subNode.Count <= 0)
        {
            yield break;
        }

        Dictionary<WindowModel, GAssetRequest<GameObject>> mapRequest = new Dictionary<WindowModel, GAssetRequest<GameObject>>();

        // 进行其他加载
        WindowModel enAlreadyCreateWin = WindowModel.None;
        // The requested sub-window was already created in __LoadWindowImp, so it is skipped here.
        if (m_pSubWinConfig != null)
        {
            enAlreadyCreateWin = m_pSubWinConfig.winModel;
        }

        foreach (var pSubWndCfg in m_pMainConfig.subNode)
        {
            if (pSubWndCfg.winModel == enAlreadyCreateWin)
            {
                continue;
            }

            // Each remaining sub item is marked as loading and its request starts at once, so all
            // of them load in parallel; the map is keyed by sub-window model.
            var pWinView = m_pUIMgr.GetWindowItem(pSubWndCfg.winModel);
            pWinView.m_enState = WindowLoadState.enWLS_Loading;

            if (UIManager.Instance.gPrintLoadTime == 1)
            {
                if (UIManager.Instance.gAeetLoadTime.ContainsKey(pSubWndCfg.winModel))
                {
                    UIManager.Instance.gAeetLoadTime[pSubWndCfg.winModel] = Time.realtimeSinceStartup;
                }
                else
                {
                    UIManager.Instance.gAeetLoadTime.Add(pSubWndCfg.winModel, Time.realtimeSinceStartup);
                }
            }
                      
            var pSubWndReq = GResources.LoadAsync<GameObject>(pSubWndCfg.prefab.path);

            mapRequest.Add(pSubWndCfg.winModel, pSubWndReq);
        }

        if (mapRequest.Count <= 0)
        {
            yield break;
        }

        // 依次等待加载完成
        foreach (var pReq in mapRequest.Values)
        {
            // The requests are awaited one after another, but they were all started already, so
            // the total wait is about that of the slowest.
            yield return pReq;
        }

        // 获取窗口model
        WindowViewItem pMainWnd;
        WindowViewItem pCurrentSubWnd;
        // The main item is checked again after the waits. If it was removed or is not ready, no
        // sub-window is created.
        if (!__GetWinViewItem(out pMainWnd, out pCurrentSubWnd) || !pMainWnd.IsReady())
        {
            // 在等待过程中被删除了
            yield break;
        }
        // Walks subNode in config order rather than map order, so sub-windows are attached in
        // their configured order.
        for (int i=0; i < m_pMainConfig.subNode.Count; ++i)
        {
            var pSubWndCfg = m_pMainConfig.subNode[i];
            // 不是创建的子窗口            
            GAssetRequest<GameObject> pReq;
            // Models not in the map, such as the already created sub-window, are skipped.
            if (!mapRequest.TryGetValue(pSubWndCfg.winModel, out pReq))
            {
                // 不是由 异步加载window的指令发起的加载请求, 跳过
                continue;
            }

            // The first missing asset fails the whole group and stops the loop, so later
            // sub-windows are not created.
            if (pReq.asset == null)
            {
                TRACE.WarningLn("创建子窗口失败, GAssetRequest == null   WinModel:" + m_pMainConfig.winModel.ToString() + "    SubWndModel:" + pSubWndCfg.winModel.ToString());
                __SetResultAsFail();
                break;
            }

            // 创建窗口
            var pViewItem = m_pUIMgr.GetWindowItem(pSubWndCfg.winModel);
            // A sub-window without a view item is skipped. Passing true makes each created
            // sub-window fire its own callback.
            if (pViewItem != null)
            {
                // 创建窗口，触发回调
                bool bSucc = __CreateSubWnd(pMainWnd.m_gameobject, pSubWndCfg, pReq.asset, pViewItem, pSubWndCfg.winModel, true);
                pReq.Recycle();
                // A failed instantiation is only logged; unlike a missing asset, it does not mark
                // the group as failed.
                if (!bSucc)
                {
                    TRACE.WarningLn("创建子窗口失败,   WinModel:" + m_pMainConfig.winModel.ToString() + "    SubWndModel:" + pSubWndCfg.winModel.ToString());
                }
            }

            if (UIManager.Instance.gPrintLoadTime == 1)
            {
                float tmpSub = Time.realtimeSinceStartup;
                float tmpSubMain = 0;
                UIManager.Instance.gAeetLoadTime.TryGetValue(pSubWndCfg.winModel, out tmpSubMain);

                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Debug.LogError("AssetLoad Finish并界面实例结束:MainW:" + m_pMainConfig.winModel.ToString() + " sub:" + pSubWndCfg.winModel.ToString() + " Time:" + (tmpSub - tmpSubMain).ToString());
                }
                else
                {
                    TRACE.ErrorLn("AssetLoad Finish并界面实例结束:MainW:" + m_pMainConfig.winModel.ToString() + " sub:" + pSubWndCfg.winModel.ToString() + " Time:" + (tmpSub - tmpSubMain).ToString());
                }
            }
        }
    }

    /// <summary>
    /// 异步加载主窗口
    /// </summary>
    public bool Start()
    {
        // Start returns false only when the main window has no view item. If the main window is
        // already ready, it returns true without loading anything.
        WindowViewItem pMainViewItem = m_pUIMgr.GetWindowItem(m_pMainConfig.winModel);
        if (pMainViewItem == null)
        {
            TRACE.ErrorLn("无法获取 pMainViewItem,  WinModel: " + m_pMainConfig.winModel.ToString());
            return false;
        }
        
        if (pMainViewItem.IsReady())
        {
            return true;
        }

        // 创建协程, 开始加载
        m_coLoadingRoutine = m_pUIMgr.StartCoroutine(__LoadWindow());
        // Links this routine to the main item; __LoadWindow clears the link when it finishes.
        pMainViewItem.m_pCreator = this;
        return true;
    }

    /// <summary>
    /// 停止加载
    /// </summary>
    public void Stop()
    {
        // Stopping only cancels the coroutine; view item states and m_pCreator are left as they
        // are.
        if (m_coLoadingRoutine != null)
        {
            m_pUIMgr.StopCoroutine(m_coLoadingRoutine);
            m_coLoadingRoutine = null;
        }
    }
}
