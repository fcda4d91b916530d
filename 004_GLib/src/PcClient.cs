/*
 * Turns the mouse into ray events for scene objects and lets a drag orbit the main camera. Each
 * Update casts a ray from the quality-settings camera through the cursor and takes the
 * IEventCallback components of the hit collider or its parent. It compares them with the previous
 * frame's set to send press, release, drag, enter and exit messages. The _last fields hold the
 * previous frame's target and are overwritten only at the end of Update, so every comparison and
 * release in a frame uses last frame's state. OnDrag changes two angles, and UpdateCamera rebuilds
 * the camera position from them.
 */
using GLib;
using GLib.Common;
using GLib.Render;
using UnityEngine;
using UnityEngine.EventSystems;

public class PcClient : MonoBehaviour, IEventExecuteSink, IDragHandler
{
    private GameObject _lastHitObject;
    private IEventCallback[] _lastIEventCallback;
    Vector3? _lastHitPoint = null;

    private GameObject _currentHitObject;
    private IEventCallback[] _currentIEventCallback;
    Vector3? _currentHitPoint = null;
    /// <summary>
    /// Set in Start, so it refers to the most recent instance whose Start ran.
    /// </summary>
    public static PcClient Instance;
    public bool m_bAllowDrag = true;
    public float alpha = 35;           // 视角和XZ平面夹角
    /// <summary>
    /// Azimuth in degrees around the Y axis. smooth converts drag pixels to degrees, and length is
    /// the orbit radius.
    /// </summary>
    public float delta = 135;
    public float smooth = 0.1f;
    public float length = 10;
    void Start()
    {
        Instance = this;
        SubscibeEvent();
    }

    private void SubscibeEvent()
    {
    }

    void UnSubscibeEvent()
    {

    }

    void Update()
    {
        //射线检测
        RaycastHit hit;
        Ray ray = MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            _currentIEventCallback = GetIEventCallBack(hit.collider);

            // The hit point is kept only when the target has callbacks, so drag deltas are zero
            // whenever either frame lacked a target.
            if (_currentIEventCallback == null || _currentIEventCallback.Length == 0)
            {
                _currentHitPoint = null;
            }
            else
            {
                _currentHitPoint = hit.point;
            }
        }
        else
        {
            _currentIEventCallback = null;
            _currentHitPoint = null;
            // A miss also clears the hit object, so the end-of-frame copy makes the next frame see
            // no previous target.
            SetRayHitObject(null);
        }

        //新: 鼠标按下事件发送与接收
        if (Input.GetMouseButtonDown(0) && _currentIEventCallback != null && _currentIEventCallback.Length != 0)
        {
            RayEventCallBackParameter obj_down = GHelp.GetObjectItem<RayEventCallBackParameter>();
            obj_down.CurrentPoint = _currentHitObject.transform.localPosition;
            obj_down.isLeftHand = false;
            obj_down.Detaly = Vector3.zero;
            for (int i = 0; i < _currentIEventCallback.Length; ++i)
            {
                _currentIEventCallback[i].OnRayEventMessage(RayEventType.EventPress, obj_down);
                _currentIEventCallback[i].OnRayEventMessage(RayEventType.EventDragStart, obj_down);
            }
            GHelp.RecycleObjectItemEx(obj_down);
        }

        //新: 鼠标抬起事件发送与接收
        if (Input.GetMouseButtonUp(0) && _lastIEventCallback != null && _lastIEventCallback.Length != 0 && _lastHitObject != null)
        {
            RayEventCallBackParameter obj_up = GHelp.GetObjectItem<RayEventCallBackParameter>();
            obj_up.CurrentPoint = _lastHitObject.transform.localPosition;
            obj_up.isLeftHand = false;
            obj_up.Detaly = Vector3.zero;
            for (int i = 0; i < _lastIEventCallback.Length; ++i)
            {
                _lastIEventCallback[i].OnRayEventMessage(RayEventType.EventRelease, obj_up);
                _lastIEventCallback[i].OnRayEventMessage(RayEventType.EventDragEnd, obj_up);
            }
            GHelp.RecycleObjectItemEx(obj_up);
        }

        if (Input.GetMouseButton(0) && _currentIEventCallback != null && _currentIEventCallback.Length != 0)
        {
            RayEventCallBackParameter obj = GHelp.GetObjectItem<RayEventCallBackParameter>();
            obj.CurrentPoint = _currentHitObject.transform.localPosition;
            obj.isLeftHand = false;
            // Detaly is the hit-point movement since last frame; it is zero if either frame had no
            // target.
            obj.Detaly = CalculationDetaly(_lastHitPoint, _currentHitPoint);
            for (int i = 0; i < _currentIEventCallback.Length; ++i)
            {
                _currentIEventCallback[i].OnRayEventMessage(RayEventType.EventDrag, obj);
            }
            GHelp.RecycleObjectItemEx(obj);
        }

        // Arrays are compared element by element, since GetComponents returns a new array per call.
        if (!CompareEqualIEventCallbacks(_currentIEventCallback, _lastIEventCallback))
        {
            // When the set changes, Enter goes to the new set before Exit goes to the old one.
            // Moving straight from one target to another sends both in the same frame.
            if (_currentIEventCallback != null && _currentIEventCallback.Length != 0)
            {
                RayEventCallBackParameter obj = GHelp.GetObjectItem<RayEventCallBackParameter>();
                obj.CurrentPoint = _currentHitObject.transform.localPosition;
                obj.isLeftHand = false;
                obj.Detaly = Vector3.zero;
                for (int i = 0; i < _currentIEventCallback.Length; ++i)
                {
                    _currentIEventCallback[i].OnRayEventMessage(RayEventType.EventEnter, obj);
                }
                GHelp.RecycleObjectItemEx(obj);
            }
            if (_lastIEventCallback != null && _lastIEventCallback.Length != 0)
            {
                RayEventCallBackParameter obj = GHelp.GetObjectItem<RayEventCallBackParameter>();
                if (_lastHitObject != null)
                {
                    obj.CurrentPoint = _lastHitObject.transform.localPosition;
                }
                obj.CurrentPoint = Vector3.zero;
                obj.isLeftHand = false;
                obj.Detaly = Vector3.zero;
                for (int i = 0; i < _lastIEventCallback.Length; ++i)
                {
                    _lastIEventCallback[i].OnRayEventMessage(RayEventType.EventExit, obj);
                }
                GHelp.RecycleObjectItemEx(obj);
            }
        }
        else
        {
            // With an unchanged set, EventDrag is sent every frame whether or not the button is
            // down. With the button held over the same target, the block above sends it as well.
            if (_currentIEventCallback != null && _currentIEventCallback.Length != 0)
            {
                RayEventCallBackParameter obj = GHelp.GetObjectItem<RayEventCallBackParameter>();
                obj.CurrentPoint = _currentHitObject.transform.localPosition;
                obj.isLeftHand = false;
                obj.Detaly = CalculationDetaly(_lastHitPoint, _currentHitPoint);
                for (int i = 0; i < _currentIEventCallback.Length; ++i)
                {
                    _currentIEventCallback[i].OnRayEventMessage(RayEventType.EventDrag, obj);
                }
                GHelp.RecycleObjectItemEx(obj);
            }
        }

        // These copies must come after all dispatching, since the release and enter/exit checks
        // above need last frame's values.
        _lastHitObject = _currentHitObject;
        _lastHitPoint = _currentHitPoint;
        _lastIEventCallback = _currentIEventCallback;
    }

    /// <summary>
    /// Looks on the collider's own object, then only on its immediate parent. The object that
    /// supplied the callbacks becomes _currentHitObject, or null if neither had any. For a child
    /// collider with no callbacks under a parent holding one, the parent's array is returned and
    /// the parent becomes the hit object. A null collider logs an error and returns null without
    /// changing the hit object.
    /// </summary>
    IEventCallback[] GetIEventCallBack(Collider collider)
    {
        IEventCallback[] IEvents = null;

        if (collider == null)
        {
            Debug.LogError("严重错误：输入参数有误！", gameObject);
            return null;
        }

        IEvents = collider.GetComponents<IEventCallback>();

        #region 按下组件时，将物体显示在交互盘
        if (IEvents == null || IEvents.Length == 0)
        {
            if (collider.transform.parent != null)
            {
                IEvents = collider.transform.parent.GetComponents<IEventCallback>();//获取物体上的事件接口
                if (IEvents == null || IEvents.Length == 0)
                {
                    SetRayHitObject(null);
                }
                else
                {
                    SetRayHitObject(collider.transform.parent.gameObject);
                }
            }
            else
            {
                SetRayHitObject(null);
            }
        }
        else
        {
            SetRayHitObject(collider.gameObject);
        }
        #endregion
        return IEvents;
    }

    /// <summary>
    /// Null and empty count as equal. Otherwise the arrays must have equal length and the same
    /// instance at each index, so the same components in a different order count as a change.
    /// </summary>
    private bool CompareEqualIEventCallbacks(IEventCallback[] before, IEventCallback[] after)
    {
        int beforeLen = before == null ? 0 : before.Length;
        int afterLen = after == null ? 0 : after.Length;
        if (beforeLen != afterLen)
        {
            return false;
        }
        for (int i = 0; i < beforeLen; ++i)
        {
            if (!CompareEqualIEventCallback(before[i], after[i]))
            {
                return false;
            }
        }
        return true;
    }

    private bool CompareEqualIEventCallback(IEventCallback before, IEventCallback after)
    {
        if (ReferenceEquals(before, after))
        {
            return true;
        }
        return false;
    }

    void SetRayHitObject(GameObject go)
    {
        _currentHitObject = go;
    }

    /// <summary>
    /// For example, last (1,0,2) and current (1.5,0,2) give (0.5,0,0). A null on either side gives
    /// zero.
    /// </summary>
    private Vector3 CalculationDetaly(Vector3? beforeVec, Vector3? afterVec)
    {
        if (beforeVec == null || afterVec == null)
        {
            return Vector3.zero;
        }
        return (Vector3)afterVec - (Vector3)beforeVec;
    }
    /// <summary>
    /// A GaHeroMove context moves and turns this object to its target position and Euler angles. A
    /// null context is ignored, and a context of another type makes the cast throw.
    /// </summary>
    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        if (pContext == null)
            return;
        if (wEventID == (ushort)GameEvent.GaHeroMove)
        {
            SEventHeroMove obj = (SEventHeroMove)pContext;
            this.transform.position = obj.vTragetPos;
            this.transform.eulerAngles = obj.vTragetEul;
        }
    }
    /// <summary>
    /// Runs only when Unity's event system delivers drags to this object. Dragging up lowers alpha
    /// and dragging right lowers delta. With smooth 0.1, a drag of (20,10) pixels lowers delta by 2
    /// and alpha by 1 degree.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (!m_bAllowDrag) return;

        Vector2 dt = eventData.delta * smooth;
        alpha -= dt.y;
        delta -= dt.x;
        UpdateCamera();
    }
    /// <summary>
    /// Converts alpha (elevation) and delta (azimuth) to radians and places Camera.main on a sphere
    /// of radius length around (5000,0,0), then aims it there. With alpha 35, delta 135 and length
    /// 10, y ≈ 5.74 and the horizontal radius ≈ 8.19. That gives x ≈ -5.79 and z ≈ 5.79, so the
    /// camera sits at about (4994.21, 5.74, 5.79).
    /// </summary>
    void UpdateCamera()
    {
        Vector3 forward;
        float _alpha = Mathf.PI * alpha / 180;
        float _delta = Mathf.PI * delta / 180;
        forward.y = length * Mathf.Sin(_alpha);
        float div = length * Mathf.Cos(_alpha);
        forward.x = div * Mathf.Cos(_delta);
        forward.z = div * Mathf.Sin(_delta);
        Camera.main.transform.position = forward + new Vector3(5000,0,0);
        Camera.main.transform.LookAt(new Vector3(5000, 0, 0));
    }
}
