/*
 * Base component for UI windows. Show and Hide pass the window's GameObject to UIManager and, when
 * sendLuaLayer is set, notify LuaUIWindowManager with the window model's name. For world-space
 * windows, AdjustCanvas switches the enclosing canvas to world space with the main camera, applies
 * mInitPos and mInitScale, and attaches a camera-facing component chosen by lookType. The sorting
 * methods give the window canvas an order from its stack index, spread child canvases above a base
 * in steps of four, then tell each IOrderInLayerListener below the window to re-sort. UIWindow<T>
 * adds a static Instance set in Awake.
 */
using System;
using UnityEngine;
using GLib;
using GLib.Common;
using GLib.Render;
using GLib.UI;

using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Color = UnityEngine.Color;
using Random = UnityEngine.Random;

public class UIWindow : MonoBehaviour
{
    [NonSerialized]
    public WindowModel gCurrentModel = default(WindowModel);

    [NonSerialized]
    public Transform g3DParentNode = null;		// 3D窗口的父节点
    [NonSerialized]
    public Window_Sorting gWindowSorting = Window_Sorting.Window;
    
    [NonSerialized]
    public bool gChangeSceneHide = true;//切换场景是否隐藏窗口	

    /// <summary>
    /// Spacing in sorting order between successive child canvases in ResetOrderLayerEvent and
    /// ResetOrderLayerEventEx.
    /// </summary>
    protected const int m_effectAppendOrder = 4;
    protected int m_oldSortingOrder = -1;
    [NonSerialized]
    public Canvas m_Canvas;

    public void SetForce(bool isForce)
    {
        this.m_isForce = isForce;
    }

    public Vector3 mInitPos = Vector3.forward;
    /// <summary>
    /// Maps canvas units to world units: a rect 100 units wide becomes 0.3 world units wide after
    /// AdjustCanvas.
    /// </summary>
    public Vector3 mInitScale = 0.003f * Vector3.one;
    public LookType lookType = LookType.lookToCameraOnce;
    
    [NonSerialized]
    public bool gShowing = false;

    public bool sendLuaLayer = false;

    protected bool m_bAutoRecycle = true;
    /// <summary>
    /// Passed to UIManager.HideWindow on every Hide; set through SetForce.
    /// </summary>
    protected bool m_isForce = false;

    void Start()
    {
    }

    //头顶UI
    public void Update3DUIPosition(Vector3 pos)
    {
        // Only a position within 0.01 of the origin is replaced. The default Vector3.forward is 1
        // unit away, so with defaults the call changes nothing.
        if (Vector3.Distance(mInitPos, Vector3.zero) > 0.01f)
            return;

        mInitPos = pos;
    }

    public void AdjustCanvas()
    {
        var _Win = gameObject;

        // GetComponentInParent also checks this object itself, so a canvas on the window is the
        // one switched to world space.
        Canvas m_UICanvas = _Win.GetComponentInParent<Canvas>();
        if(null != m_UICanvas)
        {
            m_UICanvas.renderMode = RenderMode.WorldSpace;
            m_UICanvas.worldCamera = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera;
        }
        
        var m_UIrect = _Win.GetComponent<RectTransform>();
        if(null != m_UIrect)
        {
            m_UIrect.localPosition = mInitPos;
            m_UIrect.localScale = mInitScale;
        }

        InitPosAndOrientaion();
    }

    public void InitPosAndOrientaion()
    {
        // An existing look component is not re-added, only re-run through ProcessUpdate;
        // LookType.None adds nothing.
        if (lookType == LookType.lookToCameraOnce)
        {
            var look = gameObject.GetComponent<LookToCamera>();
            if (look == null)
            {
                gameObject.AddComponent<LookToCamera>();
            }
            else
            {
                look.ProcessUpdate();
            }
        }
        else if (lookType == LookType.lookToCameraEver)
        {
            var look = gameObject.GetComponent<LookToCamera>();
            if (look == null)
            {
                // needUpdate is set only when the component is added here; an existing
                // LookToCamera keeps its current needUpdate value.
                gameObject.AddComponent<LookToCamera>().needUpdate = true;
            }
            else
            {
                look.ProcessUpdate();
            }
        }
        else if (lookType == LookType.fixedToCameraOnce)
        {
            var fixedCamera = gameObject.GetComponent<FixedToCamera>();
            if (fixedCamera == null)
            {
                gameObject.AddComponent<FixedToCamera>();
            }
            else
            {
                fixedCamera.ProcessUpdate();
            }
        }
    }

    public enum LookType : int
    {
        lookToCameraOnce = 0, //只在开始调用一次
        lookToCameraEver = 1, //一直朝向相机
        fixedToCameraOnce = 2,//固定到相机坐标系下, 需要调用一次
        None = 3,             //不需要
    }

    /// <summary>
    /// Events a window fires about itself; LoginWindow fires OnOpenLogin when it starts.
    /// </summary>
    public enum EGUIWndEvent
    {
        OnOpenLogin = 33161,
    }
        
    public virtual void Show()
    {
        TRACE.TraceLn(string.Format("窗口开始显示:{0}  时间:{1}", gCurrentModel.ToString(), Api.GetTickCount()));

        MonoBehaviourEX<UIManager>.Instance.ShowWindow(gameObject);

        if (this.sendLuaLayer)
        {
            GHelp.ToLuaDataByFunction("LuaUIWindowManager.Show", gameObject,gCurrentModel.ToString());
        }
    }

    public virtual void BaseShow()
    {

    }

    public virtual void Hide(bool destory = false)
    {
        // The window is hidden first and then optionally destroyed; gShowing is cleared either
        // way, and Lua is notified last.
        MonoBehaviourEX<UIManager>.Instance.HideWindow(gameObject, m_isForce);

        if (destory)
        {
            MonoBehaviourEX<UIManager>.Instance.DestoryWindow(gameObject);
        }

        gShowing = false;

        if (this.sendLuaLayer)
        {
            GHelp.ToLuaDataByFunction("LuaUIWindowManager.Hide", gameObject,gCurrentModel.ToString());
        }
    }

    public virtual bool isShow()
    {
        // activeSelf stays true under an inactive parent; isShowHierarchy reports whether the
        // window is actually active in the scene.
        return gameObject.activeSelf;
    }

    public virtual void DestroyWin()
    {
        MonoBehaviourEX<UIManager>.Instance.DestoryWindow(gameObject);
    }
	    

    /// <summary>
    /// 切换场景隐藏(窗口)
    /// </summary>
    public virtual void HideByChangeScene()
    {

    }

    public virtual bool isShowHierarchy()
    {
        return gameObject.activeInHierarchy;
    }

    public virtual void SetWidget<T>(T widget, Type type)
    {

    }

    public void SetAutoRecycle(bool isAuto)
    {
        m_bAutoRecycle = isAuto;
    }

    public virtual bool AutoRecycle()
    {
        return m_bAutoRecycle;
    }

    public virtual void AssignmentNode(GameObject parent)
    {

    }

    public void GetNode<T>(WindowModel pModel, WindowTemplateCall<T> call)
        where T : Component
    {
        WindowViewItem wvi = null;
        // If pModel is missing from WindowTable the callback is never invoked. If both objects
        // already exist it runs at once; otherwise it is deferred until the view item fires its
        // callbacks with the created object.
        if (MonoBehaviourEX<UIManager>.Instance.WindowTable.TryGetValue(pModel, out wvi))
        {
            if (wvi.m_gameobject != null && wvi.m_parentGameobject != null)
            {
                call(wvi.m_gameobject.GetComponent<T>());
            }
            else
            {
                wvi.AddCallback((parentObj, currentObj) =>
                {
                    call((currentObj as GameObject).GetComponent<T>());
                });
            }
        }
    }

    public void ResetCanvasSorting(int idx)
    {
        // Only windows in the Window sorting band are re-sorted here.
        if (gWindowSorting != Window_Sorting.Window) return;

        if (m_Canvas == null)
        {
            m_Canvas = gameObject.GetComponent<Canvas>();
        }

        if (m_Canvas == null) return;

        if (m_Canvas.overrideSorting)
        {
            // The order is Window * (idx + 1): index 0 gets Window's value and index 2 gets three
            // times it. Canvases without overrideSorting keep their own order.
            m_Canvas.sortingOrder = (int)Window_Sorting.Window + (int)Window_Sorting.Window * idx;
        }

        if (m_oldSortingOrder != m_Canvas.sortingOrder)
        {
            m_oldSortingOrder = m_Canvas.sortingOrder;
        }

        ResetOrderLayerEvent();
    }

    public void ResetOrderLayerEvent()
    {
        if (m_Canvas == null)
        {
            m_Canvas = gameObject.GetComponent<Canvas>();
        }

        if (m_Canvas == null) return;
        Canvas[] CanvasArray = GetComponentsInChildren<Canvas>(true);
        Canvas cmpCanvas = null;
        for (int i = 0; i < CanvasArray.Length; i++)
        {
            cmpCanvas = CanvasArray[i];

            // Canvases at or above window_Up keep their order. With the window canvas at 100 when
            // it is read, the canvas at array index 2 gets 100 + 4*2 + 1 = 109.
            if (cmpCanvas.sortingOrder < (int)Window_Sorting.window_Up)
                cmpCanvas.sortingOrder = m_Canvas.sortingOrder + (m_effectAppendOrder * i + 1);
        }

        // Listeners run after the canvases are re-sorted, so they read the new orders; inactive
        // children are included.
        IOrderInLayerListener[] orderArry = GetComponentsInChildren<IOrderInLayerListener>(true);
        IOrderInLayerListener orderItem = null;
        for (int i = 0; i < orderArry.Length; i++)
        {
            orderItem = orderArry[i];
            orderItem.OrderInLayerChange();
        }

        
    }

    public void ResetOrderLayerEventEx()
    {
        // The base is the parent's canvas rather than the window's own, so the window's canvases
        // stack above whatever contains it. With a base of 100, the canvases at index 0 and 1 get
        // 104 and 108.
        Canvas baseCanvas = transform.parent.GetComponentInParent<Canvas>();
        if (null == baseCanvas)
        {
            return;
        }

        Canvas[] CanvasArray = GetComponentsInChildren<Canvas>(true);
        Canvas cmpCanvas = null;
        for (int i = 0; i < CanvasArray.Length; i++)
        {
            cmpCanvas = CanvasArray[i];

            if (cmpCanvas.sortingOrder < (int)Window_Sorting.window_Up)
                cmpCanvas.sortingOrder = baseCanvas.sortingOrder + (m_effectAppendOrder * i + m_effectAppendOrder);
        }

        IOrderInLayerListener[] orderArry = GetComponentsInChildren<IOrderInLayerListener>(true);
        IOrderInLayerListener orderItem = null;
        for (int i = 0; i < orderArry.Length; i++)
        {
            orderItem = orderArry[i];
            orderItem.OrderInLayerChange();
        }
    }
}

public class UIWindow<T> : UIWindow where T : UIWindow
{
    /// <summary>
    /// Each closed type T has its own Instance; when several exist, the last one to run Awake wins.
    /// </summary>
    public static T Instance;

    public virtual void Awake()
    {
        Instance = this as T;
    }
}
