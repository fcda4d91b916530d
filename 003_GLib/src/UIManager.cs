/*
 * Keeps a registry of UI windows keyed by WindowModel, loads their prefabs asynchronously and
 * tracks which ones are shown, cached, on top or due to be destroyed. Configs come from a
 * UIAsyncConfig asset in Awake, and LuaDataInit can add more; each sub-node model maps to the same
 * config as its main window. CreateAsyncWindow and PreLoadAsyncWindow first create WindowViewItem
 * entries for a whole config group, then run a coroutine that hands creation to
 * CAsyncWinCreateRoutine. ShowWindow and HideWindow keep visableWindows in display order and
 * renumber canvas sorting from it. DestoryWindow and the model-based teardown remove the group's
 * view items again, and a coroutine started in Awake calls the recycle manager every 0.3 seconds.
 */
using GLib.Common;
using GLib;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GLib.UI;
using System;
using System.Linq;

public class UIManager : MonoBehaviourEX<UIManager>, IEventExecuteSink
{
    /// <summary>
    /// View items are keyed by both main and sub-node models, so one config group owns several
    /// entries; they are added together in __PrepareWinViewItem and removed together in the
    /// teardown methods.
    /// </summary>
    private Dictionary<WindowModel, WindowViewItem> m_windowTable = new Dictionary<WindowModel, WindowViewItem>();
    /// <summary>
    /// WaitPreload reads this list, and a model found in it makes WaitPreload return at once.
    /// </summary>
    private List<WindowModel> m_waitModels = new List<WindowModel>();
    public Dictionary<WindowModel, WindowViewItem> WindowTable
    {
        get
        {
            return m_windowTable;
        }
    }

    /// <summary>
    /// Pending commands per model; AddCommand creates a queue on first use, and both destroy paths
    /// drop the model's queue.
    /// </summary>
    public Dictionary<WindowModel, Queue<WindowViewCommand>> commands = new Dictionary<WindowModel, Queue<WindowViewCommand>>();
    public GameObject windowsContainer;
    public GameObject specialTopContainer;
    public GameObject windowsCenterContainer;
    private WaitForSeconds m_WaitForRecycleCheck;

    /// <summary>
    /// Order in this list is the display order: ShowWindow appends, and HideWindow gives each
    /// remaining window its position as its canvas sorting index.
    /// </summary>
    private LinkedList<GameObject> visableWindows;
    /// <summary>
    /// Keyed by window name; the lookups here pass WindowModel.ToString(), so a window counts as
    /// existing once AddWindowToCache has stored it under its model name.
    /// </summary>
    private Dictionary<string, GameObject> cachedWindows;
    private CVacantWindowRecycle m_pWinRecycleMgr;
    /// <summary>
    /// Read in Awake and in CreateAsyncWindow; when it is 1, Awake allocates the two timing
    /// dictionaries and CreateAsyncWindow records a start time per main model. Any other value
    /// leaves both dictionaries null.
    /// </summary>
    public int gPrintLoadTime = 0;
    public Dictionary<WindowModel, float> gLoadTime = null;
    public Dictionary<WindowModel, float> gAeetLoadTime = null;

    public enum En_WndContainer
    {
        enWC_Normal = 0,
        enWC_Meun,
        enWC_Top,
    }

    /// <summary>
    /// A window nested in a main window's prefab; parentPath is the transform path under the main
    /// window that GetWindowSubNode searches for child windows.
    /// </summary>
    [Serializable]
    public class SonWindowNode
    {
        public WindowModel winModel;
        public ResourceRef prefab;
        public string parentPath;
        public WindowModel parentModel = WindowModel.None;
    }

    [Serializable]
    public class Window
    {
        public string name;
        public ResourceRef prefab;
    }

    [Serializable]
    public class WindowModelConfig
    {
        public WindowModel winModel;
        public ResourceRef prefab;
        public List<SonWindowNode> subNode;
    }

    /// <summary>
    /// Returns null for a model with no config. For a sub-node model it returns the main window's
    /// config, because InitConfig and LuaDataInit map sub models to their parent's config.
    /// </summary>
    public WindowModelConfig GetWindowModelConfig(WindowModel pModel)
    {
        WindowModelConfig ret = null;
        m_ModelConfig.TryGetValue(pModel, out ret);
        return ret;
    }

    /// <summary>
    /// Config loading happens before the recycle coroutine starts, and the recycle manager is built
    /// over the same m_windowTable instance that the rest of the class changes.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        if (gPrintLoadTime == 1)
        {
            gAeetLoadTime = new Dictionary<WindowModel, float>();
            gLoadTime = new Dictionary<WindowModel, float>();
        }
        visableWindows = new LinkedList<GameObject>();
        cachedWindows = new Dictionary<string, GameObject>();
        topWins = new List<GameObject>();
        m_WaitForRecycleCheck = new WaitForSeconds(REGULAR_RECYC_TIME);
        m_pWinRecycleMgr = new CVacantWindowRecycle(m_windowTable, this);
        m_tmpHideWindowList = new List<UIWindow>();

        gameObject.AddComponent<GLib.UI.UIResourceCaches>();
        gameObject.AddComponent<GLib.UI.UICoroutineManager>();
        InitConfig();
        StartCoroutine(RecycleCheck());

        IEventEngine ee = GHelp.GetEventEngine();
        if (ee != null)
        {
        }

    }

    /// <summary>
    /// Starts a load for each model in m_waitModels with a callback that only counts, then polls
    /// every 0.03 seconds until every model has reported. A model whose CreateAsyncWindow returns
    /// false is counted at once, so it cannot stall the wait. With three models where one fails,
    /// suc_cnt is 1 right away and the loop ends after the other two callbacks run.
    /// </summary>
    IEnumerator WaitPreload(WindowModel cur_model)
    {
        if (m_waitModels.Contains(cur_model))
            yield break;
        int suc_cnt = 0;
        int wait_cnt = m_waitModels.Count;
        WindowLoadCall callback = (parentObj, currentObj) =>
        {
            suc_cnt++;
        };
        for (int i = 0; i < wait_cnt; i++)
        {
            if( !CreateAsyncWindow(m_waitModels[i],callback ))
                callback(null,null);
        }
        while (wait_cnt != suc_cnt)
            yield return timeInterval;
    }

    #region 资源预加载至内存
    /// <summary>
    /// Filled only by InitConfig and LuaDataInit; null if the config asset failed to load.
    /// </summary>
    private Dictionary<WindowModel, WindowModelConfig> m_ModelConfig = null;

    private WaitForSeconds timeInterval = new WaitForSeconds(0.03f);

    /// <summary>
    /// Each main model maps to its config, and so does each model in its subNode list. Models equal
    /// to WindowModel.None are not registered as keys, but their sub nodes still are.
    /// </summary>
    public void InitConfig()
    {
        UIWindowsModelConfig commondata = GLib.GResources.Load<UIWindowsModelConfig>("Config/UI/UIAsyncConfig");
        if (commondata != null)
        {
            m_ModelConfig = new Dictionary<WindowModel, WindowModelConfig>();
            for (int i = 0; i < commondata.WindowsModelConfig.Count; i++)
            {
                WindowModelConfig config = commondata.WindowsModelConfig[i];
                if (config.winModel != WindowModel.None)
                {
                    if (m_ModelConfig.ContainsKey(config.winModel))
                    {
                        GLib.TRACE.ErrorLn("error key=" + config.winModel.ToString());
                    }
                    m_ModelConfig.Add(config.winModel, config);
                }

                for (int j = 0; j < config.subNode.Count; j++)
                {
                    WindowModel model = config.subNode[j].winModel;
                    if (model != WindowModel.None)
                    {
                        if (m_ModelConfig.ContainsKey(model))
                        {
                            GLib.TRACE.ErrorLn("sub error key=" + model.ToString());
                        }
                        m_ModelConfig.Add(model, config);
                    }
                }
            }
        }
        else
        {
            GLib.TRACE.ErrorLn("==================Can not Find UI UIAsyncConfig===================");
        }
    }

    /// <summary>
    /// tKey is cast straight to WindowModel, so the int must match an enum value used elsewhere.
    /// </summary>
    public void LuaDataInit(int tKey, string tPath)
    {
        LuaDataInit(tKey, tPath,"","");
    }

    public void LuaDataInit(int tKey, string tPath, string parentKey, string parentPath)
    {
        LuaDataInit(tKey, tPath, parentKey, parentPath, "");
    }

    /// <summary>
    /// Does nothing if tKey already has a config. With a parentKey, the name is parsed to a
    /// WindowModel, and only if that parent is registered is a SonWindowNode appended to the
    /// parent's shared subNode list and tKey mapped to the parent's config. Without a parentKey,
    /// tKey becomes its own main window with an empty subNode list. For example, a tKey of 5 with
    /// parentKey "X", where X is registered, makes GetWindowModelConfig(5) return X's config.
    /// </summary>
    public void LuaDataInit(int tKey, string tPath, string parentKey, string parentPath, string rootParentModel)
    {
        WindowModel tempModel = (WindowModel)tKey;

        if (!m_ModelConfig.ContainsKey(tempModel))
        {
            if (!string.IsNullOrEmpty(parentKey))
            {
                WindowModelConfig wMc = null;
                if (m_ModelConfig.TryGetValue((WindowModel)Enum.Parse(typeof(WindowModel), parentKey), out wMc))
                {

                    SonWindowNode node = new SonWindowNode();
                    node.parentPath = string.IsNullOrEmpty(parentPath) ? "" : parentPath;
                    node.prefab = new ResourceRef();
                    node.prefab.path = tPath;
                    if (!string.IsNullOrEmpty(rootParentModel))
                    {
                        node.parentModel = (WindowModel)Enum.Parse(typeof(WindowModel), rootParentModel);
                    }
                    node.winModel = tempModel;
                    wMc.subNode.Add(node);
                    m_ModelConfig.Add(tempModel, wMc);
                }
            }
            else
            {
                WindowModelConfig window = new WindowModelConfig();
                window.winModel = tempModel;
                window.prefab = new ResourceRef();
                window.prefab.path = tPath;
                window.subNode = new List<SonWindowNode>();
                m_ModelConfig.Add(tempModel, window);
            }
        }
    }

    public WindowModel IntConvertModel(int winInt)
    {
        return (WindowModel)winInt;
    }
   
    /// <summary>
    /// Keeps the list in m_perModels and loads the models one after another; a null list starts
    /// nothing.
    /// </summary>
    public void PreLoadUIFunc(List<WindowModel> pModels)
    {
        if (pModels == null)
        {
            return;
        }
        m_perModels = pModels;

        StartCoroutine(LoadUIs(pModels));
    }

    [HideInInspector]
    public List<WindowModel> m_perModels;
    /// <summary>
    /// Each model's load coroutine finishes before the next one begins, so preloads never overlap.
    /// </summary>
    IEnumerator LoadUIs(List<WindowModel> pModels)
    {
        for (int pI = 0; pI < pModels.Count; ++pI)
        {
            yield return PreLoadAsyncWindow(pModels[pI]);
        }
    }

    /// <summary>
    /// An entry is created for the main model and for every sub-node model at once, and only when
    /// the main model has no entry. If the main entry exists, it is returned and the sub entries
    /// are left as they are.
    /// </summary>
    private WindowViewItem __PrepareWinViewItem(WindowModelConfig pWndCfg)
    {
        WindowViewItem pWinView;
        bool bFind = m_windowTable.TryGetValue(pWndCfg.winModel, out pWinView);
        if (!bFind)
        {
            pWinView = new WindowViewItem();
            m_windowTable.Add(pWndCfg.winModel, pWinView);

            for (int pSI = 0; pSI < pWndCfg.subNode.Count; ++pSI)
            {
                var tmpWinView = new WindowViewItem();
                
                m_windowTable.Add(pWndCfg.subNode[pSI].winModel,  tmpWinView);
            }
        }
        return pWinView;
    }
 
    // 预加载 目前用于副本窗口
    IEnumerator PreLoadAsyncWindow(WindowModel loadModel)
    {
        WindowModelConfig pMainWndCfg = null;
        bool bFind = m_ModelConfig.TryGetValue(loadModel, out pMainWndCfg);
        if (!bFind)
        {
            TRACE.ErrorLn(String.Format("Can't find the WindowModelConfig of Model:{0}", loadModel));
            yield break;
        }

        var wnd = GetWindow(pMainWndCfg.winModel.ToString());
        if(wnd == null && !m_windowTable.ContainsKey(pMainWndCfg.winModel))
        {
            var pMainWinView = __PrepareWinViewItem(pMainWndCfg);
            // When loadModel is a sub node, the view item passed on is the sub node's entry, not
            // the main window's.
            if(pMainWndCfg.winModel != loadModel)
            {
                pMainWinView = m_windowTable[loadModel];
            }

            yield return __LoadWindowAsync(pMainWndCfg, loadModel,  pMainWinView,null,false);
        }
    }
    #endregion

    List<GameObject> topWins;
    /// <summary>
    /// Registering moves the window to the end of its parent's sibling order, which draws it above
    /// its siblings. A window already in topWins is neither added twice nor moved.
    /// </summary>
    public void regTopWindow(GameObject win)
    {
        if (!topWins.Contains(win))
        {
            topWins.Add(win);
            win.transform.SetAsLastSibling();
        }
    }
    public void unRegTopWindow(GameObject win)
    {
        topWins.Remove(win);
    }
    /// <summary>
    /// Maps a layer to its container: Normal to windowsContainer, Top to specialTopContainer and
    /// Meun to windowsCenterContainer.
    /// </summary>
    private GameObject _GetWindowContainer(En_WndContainer enLayer)
    {
        GameObject pGO = null;
        switch (enLayer)
        {
            case En_WndContainer.enWC_Normal:
                pGO = windowsContainer;
                break;

            case En_WndContainer.enWC_Top:
                pGO = specialTopContainer;
                break;

            case En_WndContainer.enWC_Meun:
                pGO = windowsCenterContainer;
                break;

            default:
                return null;
        }
        return pGO;
    }
    public void SetWindowContainerVisible(En_WndContainer enLayer, bool bVisible)
    {
        GameObject pGO = _GetWindowContainer(enLayer);
        if (pGO)
        {
            if(enLayer== En_WndContainer.enWC_Normal)
            {
                if(!bVisible)
                {
                }
            }
            pGO.SetActive(bVisible);
        }
    }

    public bool CreateAsyncWindow(WindowModel loadModel, WindowLoadCall callback, bool visableWhenCreate = false)
    {
        return CreateAsyncWindow(loadModel, callback, Vector3.zero, visableWhenCreate);
    }

    /// <summary>
    /// Returns false when the model has no config or its window is cached without a view item. In
    /// every other case a load is started, the callback is queued, or it runs straight away.
    /// </summary>
    public bool CreateAsyncWindow(WindowModel loadModel, WindowLoadCall callback, Vector3 targetPosition, bool visableWhenCreate = false, Transform target3DParent = null)
    {
        // Sub-node models resolve to their main window's config here, so pMainWndCfg.winModel can
        // differ from loadModel.
        WindowModelConfig pMainWndCfg = null;
        bool bFind = m_ModelConfig.TryGetValue(loadModel, out pMainWndCfg);
        if (!bFind)
        {
            TRACE.ErrorLn(String.Format("Can't find the WindowModelConfig of Model:{0}", loadModel));
            return false;
        }

        var wnd = GetWindow(pMainWndCfg.winModel.ToString());
        // A fresh load starts only when the main window is neither cached by name nor has a view
        // item. Otherwise the request joins the existing item.
        if (wnd == null && !m_windowTable.ContainsKey(pMainWndCfg.winModel))
        {
            // The target position and 3D parent are always stored on the main window's item, even
            // when a sub node is requested. For example, CreateAsyncWindow(B) where B is a sub
            // node of A creates items for A and B, writes the position to A's item, and passes B's
            // item on.
            var pMainWinView = __PrepareWinViewItem(pMainWndCfg);
            pMainWinView.m_target3DParent = target3DParent;
            pMainWinView.m_TargetPosition = targetPosition;

            if (pMainWndCfg.winModel != loadModel)
            {
                pMainWinView = m_windowTable[loadModel];
            }

            if(gPrintLoadTime == 1)
            {
                float gCurTime = Time.realtimeSinceStartup;
                if (gLoadTime.ContainsKey(pMainWndCfg.winModel))
                {
                    gLoadTime[pMainWndCfg.winModel] = gCurTime;
                }
                else
                {
                    gLoadTime.Add(pMainWndCfg.winModel, gCurTime);
                }
            }

            GLib.TRACE.TraceLn(string.Format("开始创建窗口:{0}  开始时间:{1}", loadModel.ToString(), GLib.Api.GetTickCount()));
            StartCoroutine(__LoadWindowAsync(pMainWndCfg,loadModel, pMainWinView,callback,visableWhenCreate));
        }
        else
        {
            WindowViewItem pWinItem = null;
            bool bExist = m_windowTable.TryGetValue(loadModel, out pWinItem);
            if (bExist)
            {
                // A view item without a GameObject is still loading, so the callback is queued on
                // the item instead of being called.
                if (pWinItem.m_gameobject == null)
                {
                    pWinItem.AddCallback(callback);
                }
                else
                {
                    if (callback != null)
                    {
                        // The callback receives the parent GameObject first and the window's own
                        // GameObject second, and the parent's UIWindow is marked as showing before
                        // the callback runs.
                        UIWindow win = pWinItem.m_parentGameobject.GetComponent<UIWindow>();
                        if (win != null) win.gShowing = true;
                        callback(pWinItem.m_parentGameobject, pWinItem.m_gameobject);
                    }
                }
            }
            else
            {
                TRACE.ErrorLn(String.Format("Can't find the WindowViewItem of Model:{0}", loadModel));
                return false;
            }
        }

        return true;
    }

    IEnumerator __LoadWindowAsync(WindowModelConfig pMainConfig, WindowModel loadModel, WindowViewItem pWinView, WindowLoadCall call, bool visableWhenCreate)
    {
        // Reads the main window's entry, which __PrepareWinViewItem created before this coroutine
        // started.
        WindowViewItem pMainWinItem = m_windowTable[pMainConfig.winModel];
        if (pMainWinItem == null)
        {
            TRACE.ErrorLn("__LoadWindowAsync pMainConfig所包含的WindowViewItem==null");
            yield break;
        }

        // Waits for the models in m_waitModels before the readiness check and the create routine.
        yield return WaitPreload(loadModel);

        // The create routine starts only if the main item is not ready yet. A failure in Create or
        // Start is logged and ends the coroutine without calling the callback.
        if(!pMainWinItem.IsReady())
        {
            CAsyncWinCreateRoutine pRoutine = new CAsyncWinCreateRoutine();
            if (!pRoutine.Create(this, pMainConfig, loadModel,call,visableWhenCreate))
            {
                TRACE.ErrorLn("__LoadWindowAsync2 MainWin CAsyncWinCreateRoutine.Create()失败");
                yield break;
            }

            if (!pRoutine.Start())
            {
                TRACE.ErrorLn("__LoadWindowAsync2 MainWin CAsyncWinCreateRoutine.Start()失败");
                yield break;
            }
        }
    }

    /// <summary>
    /// Takes the window out of topWins before moving it, so takeCareOfTopWindows will not reorder
    /// it inside specialTopContainer.
    /// </summary>
    public void regSpecialTopWindow(GameObject win)
    {
        if (topWins.Contains(win))
        {
            topWins.Remove(win);
        }
        win.transform.SetParent(specialTopContainer.transform, false);
    }

    public void regCenterWindow(GameObject win)
    {
        win.transform.SetParent(windowsCenterContainer.transform, false);
    }

    /// <summary>
    /// Moves the window back under windowsContainer but does not add it back to topWins.
    /// </summary>
    public void unRegSpecialTopWindow(GameObject win)
    {
        win.transform.SetParent(windowsContainer.transform, false);
    }



    public GameObject GetWindow(string windowName)
    {
        GameObject pGO;
        cachedWindows.TryGetValue(windowName, out pGO);
        return pGO;
    }

    /// <summary>
    /// Looks the window up by the model's name; returns null when nothing is cached under that name
    /// or the GameObject has no component of type T.
    /// </summary>
    public T GetWindow<T>(WindowModel windowName) where T: Component
    {
        T pTC = default(T);
        var pGO = GetWindow(windowName.ToString());
        if (pGO != null)
        {
            pTC = (T)pGO.GetComponent(typeof(T));
        }
        return pTC;
    }

    /// <summary>
    /// Lists the UIWindow on each direct child of the transform at the first sub node's parentPath.
    /// A child without a UIWindow leaves a null slot. The method returns null when the window is
    /// not cached or the config has no sub nodes.
    /// </summary>
    public UIWindow[] GetWindowSubNode(WindowModel windowName) 
    {
        UIWindow[] node = null;
        var pGO = GetWindow(windowName.ToString());
        if (pGO != null)
        {
            WindowModelConfig window = GetWindowModelConfig(windowName);
            if (window.subNode.Count == 0)
            {
                GLib.TRACE.DebugLog(string.Format("{0}{1}", windowName, "没有子节点窗口"));
                return node;
            }
            string parentName = window.subNode[0].parentPath;
            Transform pChild = pGO.transform.Find(parentName);
            node = new UIWindow[pChild.childCount];
            for (int i = 0; i < pChild.childCount; i++)
            {
                UIWindow pNode = pChild.GetChild(i).GetComponent<UIWindow>();
                node[i] = pNode;
            }
        }
        return node;
    }

    public void ShowWindow(string windowName)
    {
        GameObject pGO = GetWindow(windowName);
        if (pGO)
        {
            ShowWindow(pGO);
        }
    }

    public void ShowWindow(GameObject win)
    {
        if (win == null)
            return;

        // Activation and moving to the last sibling happen only for an inactive window; calling
        // this on a window that is already active leaves its place in the hierarchy alone.
        if (!win.activeSelf)
        {
            win.SetActive(true);
            win.transform.SetAsLastSibling();
        }
        var uiWindow = win.GetComponent<UIWindow>();

        if (uiWindow != null)
        {
            // Sub-node windows stop here: they are activated but never get cache notifications,
            // canvas sorting or a place in visableWindows.
            if (!IsMainWindow(uiWindow.gCurrentModel))
            {
                return;
            }
            GLib.MonoBehaviourEX<GLib.UI.UIResourceCaches>.Instance.OnWindowShow(uiWindow.gCurrentModel);

            // The sorting index is the list's count before the window is appended. With two
            // windows visible, the new one gets index 2 and becomes the third entry.
            uiWindow.ResetCanvasSorting(visableWindows.Count);
        }

        // A UICoCreatePlay window is never appended, and neither is a window that is already in
        // the list.
        if (!visableWindows.Contains(win) && (uiWindow == null || uiWindow.gCurrentModel != WindowModel.UICoCreatePlay))
        {
            visableWindows.AddLast(win);
        }
    }

    public void HideWindow(GameObject win,  bool isForce = false )
    {
        if (win == null)
            return;
     
        var uiWindow = win.GetComponent<UIWindow>();
        if (win.activeSelf)
            win.SetActive(false);

        visableWindows.Remove(win);
        

        if (uiWindow != null)
        {
            // The recycle manager is told about every hidden UIWindow, main or sub, before the
            // sub-window early return.
            m_pWinRecycleMgr.OnWindowHided(uiWindow.gCurrentModel);

            if (!IsMainWindow(uiWindow.gCurrentModel))
            {
                return;
            }
            GLib.MonoBehaviourEX<GLib.UI.UIResourceCaches>.Instance.RemoveResourceCaches(uiWindow.gCurrentModel,isForce);
            GLib.MonoBehaviourEX<GLib.UI.UICoroutineManager>.Instance.OnWindowHide(uiWindow.gCurrentModel);
        }
        
        // Renumbers the remaining visible windows by position, so after hiding the middle one of
        // three, the last one moves from sorting index 2 to 1.
        int i = 0;
        foreach (var item in visableWindows)
        {
            if (item != null && i >= 0)
            {
                var window = item.GetComponent<UIWindow>();
                if (window != null) window.ResetCanvasSorting(i);
            }
            i++;
        }
    }

    public void HideWindow(string windowName)
    {
        GameObject pGo = GetWindow(windowName);
        if (pGo != null)
        {
            HideWindow(pGo,false);
        }
    }

    public bool IsWindowContainerVisible(En_WndContainer enLayer)
    {
        GameObject pGO = _GetWindowContainer(enLayer);
        if (pGO)
        {
            return pGO.active;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Looks the window up by name and does nothing if it is not cached.
    /// </summary>
    public void DestoryWindow(string winName)
    {
        GameObject pGO = GetWindow(winName);
        if (pGO)
        {
            DestoryWindow(pGO);
        }
    }

    /// <summary>
    /// Clears the bookkeeping for a model whose GameObject may not exist yet: it stops any pending
    /// create routine on the main item and removes the view items for the main model and all its
    /// sub nodes. A sub model clears its whole group, because it resolves to the parent's config.
    /// </summary>
    public void DestoryWindowModelByLoad(WindowModel winModel)
    {
        m_pWinRecycleMgr.OnWindowDestroyed(winModel);
        commands.Remove(winModel);
        WindowModelConfig winConfig = null;
        if (m_ModelConfig.TryGetValue(winModel, out winConfig))
        {
            WindowViewItem winModelVIewItem = null;
            if (m_windowTable.TryGetValue(winConfig.winModel, out winModelVIewItem))
            {
                if (winModelVIewItem.m_pCreator != null)
                {
                    CAsyncWinCreateRoutine pRoutine = winModelVIewItem.m_pCreator as CAsyncWinCreateRoutine;
                    pRoutine.Stop();
                    winModelVIewItem.m_pCreator = null;
                }
                m_windowTable.Remove(winConfig.winModel);
            }

            for (int i = 0; i < winConfig.subNode.Count; i++)
            {

                SonWindowNode soneNode = winConfig.subNode[i];
                if (m_windowTable.ContainsKey(soneNode.winModel))
                {
                    m_windowTable.Remove(soneNode.winModel);
                }
            }
        }
    }

    /// <summary>
    /// Windows without a UIWindow component are left untouched and are not destroyed.
    /// </summary>
    public void DestoryWindow(GameObject win)
    {


        if (win == null)
        {
            return;
        }

        

        var uiWindow = win.GetComponent<UIWindow>();
        if(uiWindow == null)
        {
            return;
        }

        m_pWinRecycleMgr.OnWindowDestroyed(uiWindow.gCurrentModel);
        commands.Remove(uiWindow.gCurrentModel);
        visableWindows.Remove(win);
        // The loop stops right after the removal, so the dictionary is not enumerated further
        // after it changes.
        foreach (var item in cachedWindows)
        {
            if (item.Value.Equals(win))
            {
                cachedWindows.Remove(item.Key);
                break;
            }
        }

        topWins.Remove(win);

        // Drops the whole config group's view items, so a later CreateAsyncWindow for this model
        // starts a new load.
        __DestoryWindowModel(win);

        //禁用window激活事件 销毁时卡死问题 目前应该是播放销毁动画时禁用窗口
        Canvas[] array = win.GetComponentsInChildren<Canvas>(true);
        for (int i = 0; i < array.Length; i++)
        {
            array[i].enabled = false;
        }

        
        Destroy(win);

        // Unloads the main prefab and every sub-node prefab of the window's config group.
        if (uiWindow.gCurrentModel != WindowModel.None)
        {
            WindowModelConfig tempWindow = null;
            tempWindow = GetWindowModelConfig(uiWindow.gCurrentModel);

            GLib.GResources.UnLoad(tempWindow.prefab.path, true);
            for (int i = 0; i < tempWindow.subNode.Count; i++)
            {
                GLib.GResources.UnLoad(tempWindow.subNode[i].prefab.path, true);
            }
        }
    }

    /// <summary>
    /// Same teardown as DestoryWindowModelByLoad, with the model read from the window's UIWindow
    /// component.
    /// </summary>
    private void __DestoryWindowModel(GameObject window)
    {
        if(window == null)
            return;
        var uiWindow = window.GetComponent<UIWindow>();
        if (uiWindow == null)
            return;
       
        WindowModelConfig winConfig = null;
        if(uiWindow != null && m_ModelConfig.TryGetValue(uiWindow.gCurrentModel, out winConfig))
        {
            WindowViewItem winModelVIewItem = null;
            if (m_windowTable.TryGetValue(winConfig.winModel, out winModelVIewItem))
            {
                if (winModelVIewItem.m_pCreator != null)
                {
                    CAsyncWinCreateRoutine pRoutine = winModelVIewItem.m_pCreator as CAsyncWinCreateRoutine;
                    pRoutine.Stop();
                    winModelVIewItem.m_pCreator = null;
                }
                m_windowTable.Remove(winConfig.winModel);
            }

            for (int i = 0; i < winConfig.subNode.Count; i++)
            {
                
                SonWindowNode soneNode = winConfig.subNode[i];
                if (m_windowTable.ContainsKey(soneNode.winModel))
                {
                    m_windowTable.Remove(soneNode.winModel);
                }
            }
        }
    }


    private List<UIWindow> m_tmpHideWindowList;
    public void HideExceptMainUI()
    {
        ChangeSceneHideWindow();
    }

    /// <summary>
    /// Windows flagged gChangeSceneHide are gathered first and hidden in a second pass, so
    /// visableWindows is not being enumerated while Hide runs.
    /// </summary>
    public void ChangeSceneHideWindow()
    {
        m_tmpHideWindowList.Clear();
        foreach (var item in visableWindows)
        {
            if (item != null)
            {
                UIWindow window = item.GetComponent<UIWindow>();
                if (window != null && window.gChangeSceneHide)
                {
                    m_tmpHideWindowList.Add(window);
                }
            }
        }
        foreach (var item in m_tmpHideWindowList)
        {
            item.Hide();
        }
    }

    /// <summary>
    /// Works from the last entry backwards. Each window is removed from the list by this method
    /// whatever Hide does, so the loop shrinks the list by one on each pass and ends. When destory
    /// is true, each removed window is also destroyed.
    /// </summary>
    public void HideVisableWindows(bool destory = false)
    {
        if (visableWindows.Count > 0)
        {
            do
            {
                var aGO = visableWindows.Last();

                if (aGO != null)
                {
                    var window = aGO.GetComponent<UIWindow>();
                    if (window != null)
                    {
                        window.Hide();
                    }
                }

                visableWindows.Remove(aGO);

                if (destory)
                {
                    DestoryWindow(aGO);
                }
            } while (visableWindows.Count > 0);
        }
    }

    private const float REGULAR_RECYC_TIME = 0.3f;

    /// <summary>
    /// Hides the same windows as ChangeSceneHideWindow but keeps notHideWindow shown. It returns
    /// the model of the last hidden window with Sub sorting, or None. If visible windows A (Sub)
    /// and C (Sub) are hidden in that order, it returns C.
    /// </summary>
    public WindowModel HideVisableWindowsEx(WindowModel notHideWindow, bool destory=false)
    {
        var model = WindowModel.None;

        m_tmpHideWindowList.Clear();
        foreach (var item in visableWindows)
        {
            if (item != null)
            {
                UIWindow window = item.GetComponent<UIWindow>();
                if (window != null && window.gChangeSceneHide && window.gCurrentModel != notHideWindow)
                {
                    m_tmpHideWindowList.Add(window);

                    if (window.gWindowSorting == Window_Sorting.Sub)
                        model = window.gCurrentModel;
                }
            }
        }
        foreach (var item in m_tmpHideWindowList)
        {
            item.Hide();
        }

        return model;
    }

    public bool SubWindowIsShow()
    {
        bool isShow = false;
		return isShow;
    }

    /// <summary>
    /// Moves each registered top window to the end of its parent's sibling order in registration
    /// order, so the last one registered ends up on top.
    /// </summary>
    private void takeCareOfTopWindows()
    {
        foreach (GameObject item in topWins)
        {
            item.transform.SetAsLastSibling();
        }
    }
 
    /// <summary>
    /// Without a parent, the window goes under windowsContainer; worldPositionStays is false in
    /// both cases, so local layout values are kept.
    /// </summary>
    public void SetParentWindow(GameObject obj, GameObject parent = null)
    {
        if(parent != null)
        {
            obj.transform.SetParent(parent.transform, false);
        }
        else
        {
             obj.transform.SetParent(windowsContainer.transform, false);
        }
    }

    /// <summary>
    /// Returns the common window only if the cached WIN_MODELCOMMON object's CommonWindow reports
    /// that it is showing; otherwise it returns null.
    /// </summary>
    public GLib.UI.UICommonWindow GetOnShowWindow()
    {
        GameObject pGO = null;
        if (cachedWindows.TryGetValue(WindowModel.WIN_MODELCOMMON.ToString(), out pGO))
        {
            var com = pGO.GetComponent<CommonWindow>();
            if (com != null && com.isShow())
            {
                return com.GetCommonWindow();
            }
        }
        return null;
    }

    #region 合并 GWWindowView
    public void AddCommand(WindowModel pModel, WindowViewCommand pCommand)
    {
        Queue<WindowViewCommand> queCmd = null;
        if (!commands.TryGetValue(pModel, out queCmd))
        {
            queCmd = new Queue<WindowViewCommand>();
            commands.Add(pModel, queCmd);
        }
        queCmd.Enqueue(pCommand);
    }
    
    public WindowViewItem GetWindowItem(WindowModel pModel)
    {
        WindowViewItem item = null;
        m_windowTable.TryGetValue(pModel, out item);
        return item;
    }


    /// <summary>
    /// Whether the window is shown is taken from UICommonWindow if present, then from
    /// UISubCommonWindow, and otherwise from activeInHierarchy. data is set whenever the GameObject
    /// exists, even when the method returns false.
    /// </summary>
    public bool GetWindowAndIsShow<T>(WindowModel pModel, out T data) where T : Component
    {
        WindowViewItem pWindowViewItem = null;
        if (m_windowTable.TryGetValue(pModel, out pWindowViewItem))
        {
            if (pWindowViewItem != null && pWindowViewItem.m_gameobject != null)
            {
                data = pWindowViewItem.m_gameobject.GetComponent<T>();
                bool isShow = false;
                var comwin = pWindowViewItem.m_gameobject.GetComponent<GLib.UI.UICommonWindow>();
                if (comwin != null)
                    isShow = comwin.isShow();
                else
                {
                    var subwin = pWindowViewItem.m_gameobject.GetComponent<GLib.UI.UISubCommonWindow>();
                    if (subwin != null)
                        isShow = subwin.isShow();
                    else
                        isShow = pWindowViewItem.m_gameobject.activeInHierarchy;
                }

                return isShow;
            }
        }
        data = null;
        return false;
    }

    /// <summary>
    /// Calls back at once if the window exists, queues the callback on the view item while it is
    /// still loading, and calls back with null for a model that has no view item.
    /// </summary>
    public void GetNodeByModel<T>(WindowModel pModel,WindowTemplateCall<T> call) where T:Component
    {
        WindowViewItem pWindowViewItem = null;
        if (WindowTable.TryGetValue(pModel,out pWindowViewItem))
        {
            if(pWindowViewItem.m_gameobject != null)
            {
                call(pWindowViewItem.m_gameobject.GetComponent<T>());
            }
            else
            {
                pWindowViewItem.AddCallback((parentObj, currentObj) => {
                    call((currentObj as GameObject).GetComponent<T>());
                });
            }
        }
        else
        {
            call(null);
        }
    }

    /// <summary>
    /// True only for a model that is the main window of its own config. A sub-node model maps to
    /// its parent's config and gives false, and so does an unknown model.
    /// </summary>
    private bool IsMainWindow(WindowModel model)
    {
        bool ret = false;
        WindowModelConfig tempModel = null;
        if (m_ModelConfig.TryGetValue(model, out tempModel))
        {
            ret = tempModel.winModel == model;
        }
        return ret;
    }
#endregion

    public int RecycleVacantWindow(bool bForce)
    {
        return m_pWinRecycleMgr.RecycleVacantWindow(bForce);
    }

    /// <summary>
    /// False both for a model with no view item and for one whose item is not ready yet.
    /// </summary>
    public bool IsWindowLoadReady(WindowModel enWinID)
    {
        WindowViewItem pWinView;
        bool bFind = m_windowTable.TryGetValue(enWinID, out pWinView);
        if (!bFind)
        {
            return false;
        }
        else
        {
            return pWinView.IsReady();
        }
    }
    public GameObject GetWindowsContainer()
    {
        return windowsContainer;
    }

    /// <summary>
    /// Dictionary.Add throws if the name is already cached, so each name can be stored once until
    /// DestoryWindow removes it.
    /// </summary>
    public void AddWindowToCache(string strWinName, GameObject pWinObj)
    {
        cachedWindows.Add(strWinName,pWinObj);
    }

    /// <summary>
    /// Runs for the life of the component and makes a non-forced recycle pass every
    /// REGULAR_RECYC_TIME seconds.
    /// </summary>
    private IEnumerator RecycleCheck()
    {
        while (true)
        {
            yield return m_WaitForRecycleCheck;
            RecycleVacantWindow(false);
        }
    }


    /// 按model加载并显示窗口
    public void OpenWinodwByModel(int model, int tabIndex = 0)
    {
        // Ints that are not WindowModel values are ignored before any config lookup.
        WindowModel winModel = (WindowModel)model;
        bool bExist = Enum.IsDefined(typeof(WindowModel), winModel);
        if (!bExist)
            return;
        UIManager.Instance.CreateAsyncWindow((WindowModel)model, (parentObj, currentObj) =>
        {

            UIWindow commWin = (currentObj as GameObject).GetComponent<UIWindow>();

            if (commWin != null)
            {
                // A tabIndex of 0 or less shows the UIWindow itself. Otherwise the UICommonWindow
                // is shown, or the UISubCommonWindow if there is none, and tabIndex is not used
                // beyond this branch.
                if (tabIndex <= 0) commWin.Show();
                else
                {
                    var win = commWin.GetComponent<GLib.UI.UICommonWindow>();
                    if (win != null)
                    {
                        win.Show();
                    }
                    else
                    {
                        var subWin = commWin.GetComponent<GLib.UI.UISubCommonWindow>();
                        if (subWin != null)
                        {
                            subWin.Show();
                        }
                    }
                }
            }
        });
    }

    #region 事件处理
    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
    }

    public void AddNotRollbackWindow(GLib.Common.WindowModel model)
    {
        if ( !m_NotRollbackWindow.Contains(model) )
        {
            m_NotRollbackWindow.Add(model);
        }
    }

    /// <summary>
    /// Stores the window to return to when moving from byModel to toModel, unless byModel is
    /// excluded by AddNotRollbackWindow. Going from A to B sets the rollback to A and the last
    /// target to B. Going back from B to A then matches both and clears the rollback.
    /// </summary>
    public void SetRollbackWindow(GLib.Common.WindowModel byModel, GLib.Common.WindowModel toModel)
    {
        if (m_NotRollbackWindow.Contains(byModel))
            return;
        if ( m_LastRollbackWindow != byModel )
        {
            m_RollbackWindow = byModel;
            m_LastRollbackWindow = toModel;
        }else
        {
            if(m_RollbackWindow == toModel )
            {
                m_RollbackWindow = GLib.Common.WindowModel.None;
            } 
        }
    }

    /// <summary>
    /// Opens the stored rollback window, or its first sub node if it has any, and shows the parent
    /// window when loading completes. The rollback target is cleared after the request is made, and
    /// when there is no target the last-target marker is cleared instead.
    /// </summary>
    public void StartRoolback()
    {
        if (WindowModel.None != m_RollbackWindow)
        {
            WindowModelConfig pMainWndCfg = null;
            bool bFind = m_ModelConfig.TryGetValue(m_RollbackWindow, out pMainWndCfg);
            if (!bFind)
            {
                TRACE.ErrorLn(String.Format("Can't find the WindowModelConfig of Model:{0}", m_RollbackWindow));
                return ;
            }

            WindowModel loadModel = m_RollbackWindow;
            if( pMainWndCfg.subNode.Count > 0)
            {
                loadModel = pMainWndCfg.subNode[0].winModel;
            }

            CreateAsyncWindow(loadModel, (paretnObj,cuObj)=> 
            {
                (paretnObj as GameObject).GetComponent<UIWindow>().Show();
            });
            
            m_RollbackWindow = WindowModel.None;
        }
        else
            m_LastRollbackWindow = WindowModel.None;
    }

    public WindowModel GetLastRollbackWindow()
    {
        return m_LastRollbackWindow;
    }

    #endregion

    #region 主窗口窗口切换回退
    private WindowModel m_RollbackWindow = WindowModel.None;
    private WindowModel m_LastRollbackWindow = WindowModel.None;
    private List<WindowModel> m_NotRollbackWindow = new List<WindowModel>();

    #endregion

}
