/*
 * Turns each frame's touch and mouse state from a TouchEvent into callbacks on registered
 * IInputEvent handlers, and into camera rotation on MainCamera. Init must run before Update,
 * because it builds the handler table and the TouchEvent. Each Update advances the TouchEvent and
 * fires single-touch drag events. CameraInput then either rotates the camera by dragging or, on a
 * release with no rotation, casts a ray into the scene and offers the hits to object and ground
 * handlers. The buttonDown and hasRotateCamera flags carry that choice across frames. GetDirection
 * is polled separately and reads a direction from a joystick handler or from the keyboard axes.
 */
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;
using System.Diagnostics;
using System.IO;
namespace GLib.Render
{
    public class InputManager : MonoBehaviourEX<InputManager>, IInputManager
    {
        private TouchEvent m_Touch;
        /// <summary>
        /// Holds at most one handler per InputEventType, keyed by the enum's int value.
        /// </summary>
        private Dictionary<int, IInputEvent> mHandlers;

        private Vector2 lastPosition1 = new Vector2(-1, -1);
        private Vector2 lastPosition2 = new Vector2(-1, -1);
        /// <summary>
        /// True while a touch that began off the UI has not yet rotated the camera. It arms the tap
        /// raycast in CameraInput.
        /// </summary>
        private bool buttonDown = false;
        private RayHitComparer m_RayHitComparer;
        
        /// <summary>
        /// The UI-hit flag for finger 0, with the next field for finger 1. Update clears both when
        /// no touch is present.
        /// </summary>
        private bool m_IsTouchedOnUILayer = false;
        private bool m_IsTouchedOnUILayer2 = false;
        /// <summary>
        /// Set by RotateByWhickFigure once a drag rotates the camera. While it is set, the release
        /// is not treated as a tap.
        /// </summary>
        private bool hasRotateCamera = false;
        /// <summary>
        /// When true, GetDirection returns zero. Only ForceNotInput sets it.
        /// </summary>
        private bool m_IsTexInput = false;
        private bool m_IsTexInput2 = false;
        private Vector3 currentMoveToPos;
        /// <summary>
        /// Init sets this to 11.5, replacing the initializer. RotateByWhickFigure raises it to the
        /// camera's startingDistance.
        /// </summary>
        public float m_LastDistance = 10.0f;
        /// <summary>
        /// Once set, only Init clears it, so the copy made at the lower rotation bound happens once
        /// per Init.
        /// </summary>
        bool m_DistanceChanged = false;

        //军阵
        public bool m_bFlyJoy = false;
        /// <summary>
        /// Each call reuses these shared instances, so a handler that keeps the reference will see
        /// it overwritten by the next event.
        /// </summary>
        static JoyStickEvent s_joyStickEvent = new JoyStickEvent();
        static TouchUIEvent s_touchUIEvent = new TouchUIEvent();


        float m_IntervalTime = 2f;
        float m_NowTime = 0;

        public float LastDistance
        {
            get
            {
                return m_LastDistance;
            }
            set
            {
                m_LastDistance = value;
            }
        }
        /// <summary>
        /// Must run before Update, GetDirection or registration, since mHandlers and m_Touch are
        /// null until here.
        /// </summary>
        public void Init()
        {
            mHandlers = new Dictionary<int, IInputEvent>();
            m_RayHitComparer = new RayHitComparer();
            m_Touch = new TouchEvent();
            m_Touch.Init();
            m_Touch.LockTouch(false);
            m_IsTexInput = false;
            m_IsTexInput2 = false;
            m_DistanceChanged = false;
            m_LastDistance = 11.5f;
        }

        /// <summary>
        /// A second registration for a type already in the table is ignored, so the first handler
        /// stays. One handler object may still be registered under several types.
        /// </summary>
        public void RegEventHandler(InputEventType eventID, IInputEvent hander)
        {
            int key = (int)eventID;
            if (!mHandlers.ContainsKey(key))
            {
                mHandlers.Add(key, hander);
            }

        }

        /// <summary>
        /// Removes only the first entry that maps to this handler. The break is required because
        /// removing during the foreach would make the next iteration throw.
        /// </summary>
        public void UnRegEventHandler(IInputEvent hander)
        {
            foreach (KeyValuePair<int, IInputEvent> kv in mHandlers)
            {
                if (kv.Value == hander)
                {
                    mHandlers.Remove(kv.Key);
                    break;
                }
            }
        }


        /// <summary>
        /// 打开指定目录，或者选中文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="isFile"></param>
        public void OpenDirectory(string path, bool isFile = false)
        {
            // Converts the path to backslashes and checks that the target exists, logging and
            // returning if it does not. It then hands the path to explorer.exe, so it only works
            // on Windows.
            if (string.IsNullOrEmpty(path)) return;

            path = path.Replace("/", "\\");
            if (isFile)
            {
                if (!File.Exists(path))
                {
                    UnityEngine.Debug.LogError("No File: " + path);
                    return;
                }

                // For a file, explorer receives the "/Open," switch followed by the path instead
                // of the bare path.
                path = string.Format("/Open, {0}", path);
            }
            else
            {
                if (!Directory.Exists(path))
                {
                    UnityEngine.Debug.LogError("No Directory: " + path);
                    return;
                }
            }
            Process.Start("explorer.exe", path);
        }

        bool m_bSceneNoInput = false;
        /// <summary>
        /// Each frame, in order: GUI click check, TouchEvent update, drag events, camera input,
        /// then the log shortcut.
        /// </summary>
        public void Update()
        {
            // ForceSceneNoInput makes the whole frame's input handling stop here, camera rotation
            // and tap raycasts included.
            if (m_bSceneNoInput)
                return;
            // Fires on the mouse-down frame with a null argument, so the onclickgui handler must
            // accept null.
            RaycastGuiObjects();

            // Has to run before every query below so that phases, positions and deltas describe
            // this frame.
            m_Touch.Update();
            //2、没有触屏
            if (m_Touch.input.TouchCount() <= 0 )
            {
                // While nothing is touched, the joystick handler receives the shared event with
                // m_Reset true on every frame.
                if (mHandlers.ContainsKey((int)InputEventType.TypeJoyStick))
                {
                    JoyStickEvent param = s_joyStickEvent;
                    param.m_Reset = true;
                    param.m_EventMode = InputEventType.TypeJoyStick;
                    mHandlers[(int)InputEventType.TypeJoyStick].OnUpdate(param);
                }

                m_IsTouchedOnUILayer = false;
                m_IsTouchedOnUILayer2 = false;
            }
            //2、触屏事件
            else if (Input.touchCount <= 1)
            {
                // This branch tests Unity's own Input.touchCount rather than the wrapper's count.
                // With two or more real touches, none of the drag events below fire.
                lastPosition1 = new Vector2(-1, -1);
                lastPosition2 = new Vector2(-1, -1);

                // Begin, move and end are checked separately, so more than one can fire in a
                // frame, all using the same shared event object.
                if (IsTouchedBegin(0))
                {
                    if (mHandlers.ContainsKey((int)InputEventType.TypeBeginDrag))
                    {
                        TouchUIEvent param = s_touchUIEvent;
                        param.m_pos = CurlPos(0);
                        param.m_EventMode = InputEventType.TypeBeginDrag;
                        mHandlers[(int)InputEventType.TypeBeginDrag].OnUpdate(param);
                    }
                }
                if (IsTouchedMove(0))
                {
                    if (mHandlers.ContainsKey((int)InputEventType.TypeDrag))
                    {
                        TouchUIEvent param = s_touchUIEvent;
                        param.m_pos = CurlPos(0);
                        param.m_EventMode = InputEventType.TypeDrag;
                        mHandlers[(int)InputEventType.TypeDrag].OnUpdate(param);
                    }
                }
                if (IsTouchedEnd(0))
                {
                    if (mHandlers.ContainsKey((int)InputEventType.TypeEndDrag))
                    {
                        // m_pos is not set here, so TypeEndDrag gets whatever position the shared
                        // object last held.
                        TouchUIEvent param = s_touchUIEvent;
                        param.m_EventMode = InputEventType.TypeEndDrag;
                        mHandlers[(int)InputEventType.TypeEndDrag].OnUpdate(param);
                    }
                }
            }
            // Runs on every frame that passes the m_bSceneNoInput check, whatever the touch branch
            // above did.
            CameraInput();

            //显示log
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                // Ctrl+Enter in a Windows player build opens the log file.
                if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Return))
                {
                    string fullPath = string.Empty;
                    fullPath = Api.GetApplicationUserPath();
                    // The file name is appended directly, so the returned user path must end with
                    // a separator.
                    OpenDirectory(fullPath + "log.html", true);
                }
            }

        }
        // 强制不接收输入（解决导航UI时控制手柄影响地图）
        public void ForceNotInput(bool notInput)
        {
            // Only GetDirection reads this flag. Touch, drag and camera handling are unaffected.
            m_IsTexInput = notInput;

        }

        //强制场景不接受输入
        public void ForceSceneNoInput(bool noInput)
        {
            m_bSceneNoInput = noInput;
        }

        public void ForceNotInput2(bool notInput)
        {
            m_IsTexInput2 = notInput;
        }

        /// <summary>
        /// Returns zero when forced off. Otherwise it asks the joystick handler, or falls back to
        /// the normalized keyboard axes; for example, Horizontal 1 and Vertical 1 give (0.707, 0,
        /// 0.707), and no input stays zero.
        /// </summary>
        public Vector3 GetDirection()
        {
            if (m_IsTexInput)
                return new Vector3(0.0f, 0.0f, 0.0f);
            else if (mHandlers.ContainsKey((int)InputEventType.TypeJoyStick))
            {
                JoyStickEvent param = s_joyStickEvent;
                // m_Reset false separates this poll from the reset that Update sends when no touch
                // is down. The direction is read back from m_Direct on the shared object after the
                // handler runs.
                param.m_Reset = false;
                param.m_EventMode = InputEventType.TypeJoyStick;
                mHandlers[(int)InputEventType.TypeJoyStick].OnUpdate(param);

                // The jostickpos handler receives the same object only when the direction is
                // non-zero.
                if (param.m_Direct != Vector3.zero)
                {
                    if (mHandlers.ContainsKey((int)InputEventType.jostickpos))
                    {
                        param.m_EventMode = InputEventType.jostickpos;
                        mHandlers[(int)InputEventType.jostickpos].OnUpdate(param);
                    }
                }
                return param.m_Direct;
            }
            else
                return new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical")).normalized;
        }

        public bool IsJoyStickTouched()
        {
            // Calls GetDirection, so it also invokes the joystick handlers as a side effect.
            return GetDirection() != Vector3.zero;
        }

        public bool IsTouchedBegin(int index)
        {
            return m_Touch.IsTouchedBegin(index);
        }

        public bool IsTouchedMove(int index)
        {
            return m_Touch.IsTouchedMove(index);
        }

        public bool IsTouchedEnd(int index)
        {
            return m_Touch.IsTouchedEnd(index);
        }



        public bool TouchPress(int iIndex)
        {
            return m_Touch.TouchPress(iIndex);
        }

        public Vector2 DelPos(int iIndex)
        {
            return m_Touch.DelPos(iIndex);
        }

        public Vector2 CurlPos(int iIndex)
        {
            // Forwards to TouchEvent.CurPos, which ignores the touch lock.
            return m_Touch.CurPos(iIndex);
        }

        /// <summary>
        /// Positive when two fingers spread apart. For example, points 5 apart that become 10 apart
        /// give +5.
        /// </summary>
        private float getDistanceDiff(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
        {
            float oldDistance = Vector2.Distance(oP1, oP2);
            float newDistance = Vector2.Distance(nP1, nP2);
            return newDistance - oldDistance;
        }

        public bool IsTouchedOnUILayer(int index)
        {
            return m_Touch.IsTouchedOnUILayer(index);
        }
        public float GetAxis(string Axis)
        {
            return Input.GetAxis(Axis);
        }
        /// <summary>
        /// Two cases. With one finger, it drags to rotate, or taps to raycast once released. With
        /// two fingers, only the finger not on the UI rotates, and only if the other finger is on
        /// the UI.
        /// </summary>
        void CameraInput()
        {
            if (TouchPress(0) && !TouchPress(1))
            {
                if (IsTouchedBegin(0))
                {
                    // UI status is sampled only on the Began frame, then reused for the rest of
                    // the touch.
                    m_IsTouchedOnUILayer = IsTouchedOnUILayer(0);
                    hasRotateCamera = false;
                    if (!m_IsTouchedOnUILayer)
                        buttonDown = true;
                    else
                        buttonDown = false;

                }
                // When finger 0's flag is false, finger 1's recorded flag is used instead. A touch
                // that began on the UI during a two-finger press therefore still counts once only
                // one finger remains.
                m_IsTouchedOnUILayer = m_IsTouchedOnUILayer == false ? m_IsTouchedOnUILayer2 : m_IsTouchedOnUILayer;//取得真实点击状态

                // The second argument is true only when the touch is off the UI, and
                // RotateByWhickFigure rotates only then.
                RotateByWhickFigure(0, !m_IsTouchedOnUILayer);

                // A release with no rotation during the drag fires GVIEWCMD_ADD_POINTDYNAMIC_UI and
                // clears the fly-joystick flag.
                if (IsTouchedEnd(0) && hasRotateCamera == false)
                {
                 
                    m_bFlyJoy = false;
                    cmd_Base data = GHelp.GetObjectItem<cmd_Base>();
                    GHelp.FireExecute((ushort)ViewLogicDef.GVIEWCMD_ADD_POINTDYNAMIC_UI, (byte)EMSOURCE_TYPE.SOURCE_TYPE_UI, 0, data);
                }

            }
            else if (TouchPress(0) && TouchPress(1))
            {
                // A second finger cancels any pending tap and rotation state.
                buttonDown = false;
                hasRotateCamera = false;
                if (IsTouchedBegin(0))
                    m_IsTouchedOnUILayer = IsTouchedOnUILayer(0);
                if (IsTouchedBegin(1))
                    m_IsTouchedOnUILayer2 = IsTouchedOnUILayer(1);

                // Neither finger on the UI means no rotation at all. Returning here also skips the
                // tap block below.
                if (m_IsTouchedOnUILayer == false && m_IsTouchedOnUILayer2 == false) return;

                // Once past the return, at least one flag is true, so only a finger whose flag is
                // false rotates. Trace: finger 0 on the UI and finger 1 off it means only finger 1
                // drives the camera.
                if (m_IsTouchedOnUILayer == false)
                    RotateByWhickFigure(0, !m_IsTouchedOnUILayer);
                if (m_IsTouchedOnUILayer2 == false)
                    RotateByWhickFigure(1, !m_IsTouchedOnUILayer2);


            }
            // A tap: the touch began off the UI, never rotated, and has now ended.
            if (buttonDown && hasRotateCamera == false && IsTouchedEnd(0))
            {
                float distance = 500;  //大于20距离检测移动的碰撞点会有偏差
                // If the TouchEvent no longer reports the press, no ray is cast and buttonDown is
                // cleared.
                if (TouchPress(0))
                {
                    Vector3 poa = new Vector3(CurlPos(0).x, CurlPos(0).y, 0);

                    Ray ray = MainCamera.MainInstance.CurrentCamera.ScreenPointToRay(poa);


                    // Builds a mask of every layer except ColliderBlock, so block colliders never
                    // stop or receive the tap.
                    int layerMask = (1 << LayerMask.NameToLayer("ColliderBlock")); //射线层;
                    layerMask = ~layerMask;
                    RaycastHit[] hits = Physics.RaycastAll(ray, distance, layerMask);
                    // Sorting puts the nearest hit first, so closer objects are offered to
                    // handlers before farther ones.
                    System.Array.Sort(hits, m_RayHitComparer);

                    for (int i = 0; i < hits.Length; ++i)
                    {
                        bool handle = false;
                        // Handlers are tried in dictionary order. The first one whose OnUpdate
                        // returns true ends both loops.
                        foreach (KeyValuePair<int, IInputEvent> kv1 in mHandlers)
                        {
                            IInputEvent handler = kv1.Value;
                            if (kv1.Key == (int)InputEventType.TypeObject)
                            {
                                ObjectEvent evt = new ObjectEvent();
                                evt.m_Object = hits[i].collider.gameObject;
                                if (handler.OnUpdate(evt))
                                {
                                    handle = true;
                                    break;
                                }
                            }
                            else if (kv1.Key == (int)InputEventType.TypeTouchGround || kv1.Key == (int)InputEventType.onclickdown || kv1.Key == (int)InputEventType.onclickup)
                            {
                                // Ground handlers only see hits on the ColliderGround layer.
                                if (hits[i].collider.gameObject.layer == LayerMask.NameToLayer("ColliderGround"))
                                {
                                    if (kv1.Key == (int)InputEventType.onclickdown)
                                    {
                                        if (IsTouchedOnUILayer(0)==true)//确保不是点击到了UI上
                                        {
                                            // This leaves the handler loop for this hit without
                                            // marking it handled, so the next hit is still tried.
                                            break;
                                        }
                                    }
                                    TouchGroundEvent evt = new TouchGroundEvent();
                                    evt.m_EventMode = (InputEventType)kv1.Key;
                                    evt.m_pos = hits[i].point;
                                    // The reported ground point is lifted 0.1 above the hit.
                                    evt.m_pos.y += 0.1f;
                                    // Set before the handler decides, so the flag is raised even
                                    // when the handler declines.
                                    MainCamera.MainInstance.m_bTouchedGround = true;
                                    if (handler.OnUpdate(evt))
                                    {
                                        handle = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (handle)
                        {
                            break;
                        }
                    }
                    // A completed cast leaves buttonDown set.
                    buttonDown = true;
                }
                else
                {
                    buttonDown = false;
                }

                // Copies the camera target's height into currentMoveToPos when a target exists.
                if (MainCamera.MainInstance.m_Target != null)
                    currentMoveToPos.y = MainCamera.MainInstance.m_Target.position.y;
            }


        }

        /// <summary>
        /// Applies one finger's drag delta to the MainCamera rotation angles. Any move off the UI
        /// also marks the touch as a rotation, which cancels the tap.
        /// </summary>
        void RotateByWhickFigure(int index, bool istouchedonUI)
        {
            // Reads the touch through the static Instance rather than this object.
            if (istouchedonUI && InputManager.Instance.IsTouchedMove(index))
            {
                float h = MonoBehaviourEX<InputManager>.Instance.DelPos(index).x;
                if (Mathf.Abs(h) > 0.001f)
                {
                    if (MainCamera.MainInstance.m_isRock == false)
                    {
                        // For example, h = 10 pixels, m_TurnSpeed = 5 and deltaTime = 0.02 add 1
                        // to m_xRot.
                        MainCamera.MainInstance.m_xRot += h * MainCamera.MainInstance.m_TurnSpeed * Time.deltaTime;
                    }
                }

                float v = MonoBehaviourEX<InputManager>.Instance.DelPos(index).y;

                if (Mathf.Abs(v) > 0.001f)
                {
                    if (MainCamera.MainInstance.m_isRock == false)
                    {
                        float del = v * MainCamera.MainInstance.m_TurnSpeed * Time.deltaTime;
                        // Subtracted, so an upward drag lowers m_yRot, which is then kept within
                        // m_minRotY and m_maxRotY.
                        MainCamera.MainInstance.m_yRot -= del;
                        MainCamera.MainInstance.m_yRot = Mathf.Clamp(MainCamera.MainInstance.m_yRot, MainCamera.MainInstance.m_minRotY, MainCamera.MainInstance.m_maxRotY);

                        // At the lower bound, m_LastDistance is set to startingDistance once per
                        // Init. Above it, m_LastDistance is raised to at least startingDistance;
                        // for example, with startingDistance 11.5, a value of 10 becomes 11.5 and
                        // a value of 15 stays.
                        if (MainCamera.MainInstance.m_yRot <= MainCamera.MainInstance.m_minRotY)
                        {
                            if (m_DistanceChanged == false)
                            {
                                m_LastDistance = MainCamera.MainInstance.startingDistance;
                                m_DistanceChanged = true;
                            }
                        }
                        else
                        {
                            float startdis = MainCamera.MainInstance.startingDistance;
                            if (m_LastDistance <= startdis)
                            {
                                m_LastDistance = MainCamera.MainInstance.startingDistance;
                                m_DistanceChanged = true;
                            }
                        }
                    }
                }




                // Set on any move frame off the UI, even when both deltas are under the threshold
                // or the camera is locked.
                hasRotateCamera = true;
                buttonDown = false;
            }
        }

        /// <summary>
        /// Reads only the mouse scroll wheel, unlike TouchEvent.CalculateZoom, which measures a
        /// two-finger pinch.
        /// </summary>
        public float CalculateZoom()
        {
            float axis = Input.GetAxis("Mouse ScrollWheel");
            return axis;
        }

        public void SetFlyJoyClick(bool clicked)
        {
            m_bFlyJoy = clicked;
        }

        public bool GetFlyJoyClick()
        {
            return m_bFlyJoy;
        }

        /// <summary>
        /// Fires on mouse-down no matter where the click lands, passing null instead of an event
        /// object.
        /// </summary>
        void RaycastGuiObjects()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (mHandlers.ContainsKey((int)InputEventType.onclickgui))
                {
                    mHandlers[(int)InputEventType.onclickgui].OnUpdate(null);
                }
            }
        }
    }
}
