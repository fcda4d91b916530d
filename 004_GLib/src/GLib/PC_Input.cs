/*
 * Turns keyboard keys A, B and C and the mouse into press, hover, click, drag and release events
 * once per frame. Key presses go to SendPressEvent. A camera ray through the cursor picks the
 * object under it, which is passed to the inherited hit setters. Press, drag and release events
 * built from the current and last hit state go to SendRayEvent. The inherited Update runs last.
 */
using UnityEngine; 
using UnityEngine.EventSystems; 
using UnityEngine.UI; 

namespace GLib{
    public class PC_Input : G_Input {
        //射线检测的远距离
        public float FarDistance;
        /// <summary>
        /// Seconds the ray test pauses after the cursor enters a new object.
        /// </summary>
        float m_IntervalTime = 0.3f;
 
        /// <summary> 
        /// 射线检测的目标层 
        /// </summary> 
        public LayerMask layerMask;
        /// <summary>
        /// Real time at which the cursor last entered an object; the ray test is skipped until 0.3
        /// s have passed since then.
        /// </summary>
        float m_curTime;
        bool m_IsEnter=false;
        /// <summary>
        /// Object hit by the last ray, used to notice when the cursor moves onto a different
        /// object.
        /// </summary>
        GameObject m_curRayObj;
        // Update is called once per frame 
        public override void Update () {
#region PC측 조작
            // The else-if chain sends at most one key event per frame, with A before B before C,
            // so a second key changing in the same frame is not reported.
            if( Input.GetKeyDown(KeyCode.A))
            {
                SendPressEvent(EventType.PC_Key1,KeyState.PressDown);
            }
            else if(Input.GetKeyUp(KeyCode.A))
            {
                SendPressEvent(EventType.PC_Key1,KeyState.PressUp);
            }
            else if(Input.GetKeyDown(KeyCode.B))
            {
                SendPressEvent(EventType.PC_Key2,KeyState.PressDown);
            }
            else if(Input.GetKeyUp(KeyCode.B))
            {
                SendPressEvent(EventType.PC_Key2,KeyState.PressUp);
            }
            else if(Input.GetKeyDown(KeyCode.C))
            {
                SendPressEvent(EventType.PC_Key3,KeyState.PressDown);
            }
            else if(Input.GetKeyUp(KeyCode.C))
            {
                SendPressEvent(EventType.PC_Key3,KeyState.PressUp);
            }

            // Skipped while the pointer is over a UI element. If an object is entered at t = 5.0,
            // no ray is cast again until t > 5.3, and a click in that window does not send a
            // press.
            if(  Time.realtimeSinceStartup-m_curTime > m_IntervalTime  && !EventSystem.current.IsPointerOverGameObject())
            { 
                RaycastHit hit; 
                //目标点击检测 
                if( Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,FarDistance,~layerMask))
                {
                    // Moving straight onto another object clears the old hit, then the enter block
                    // below runs in the same frame for the new one.
                    if(m_curRayObj!=null && m_curRayObj!=hit.collider.gameObject)
                    {
                        m_IsEnter=false; 
                        SetLRayHitObject(null); 
                        PlatformSetRayHitObject(hit);  
                    }

                    if(!m_IsEnter)
                    {
                        m_curTime = Time.realtimeSinceStartup;
                        m_IsEnter = true;
                        SetLRayHitObject(hit.collider.gameObject);
                        PlatformSetRayHitObject(hit);  
                        m_curRayObj = hit.collider.gameObject;
                    }
                

                    if(Input.GetMouseButtonDown(0))
                    { 
                        SetLRayHitObject(hit.collider.gameObject);
                        PlatformSetRayHitObject(hit); 
                        // A press is only sent when the inherited sink array is non-empty after
                        // the hit object has been set.
                        if(_currentLICombinactionExecuteSink!=null&&_currentLICombinactionExecuteSink.Length>0)
                        {
                            EventCallBackParameter parms = new EventCallBackParameter(); 
                            parms.obj = _currentLHitObject;
                            parms.CurrentPoint = _currentLHitObject.transform.localPosition; 
                            parms.isLeftHand=false;
                            parms.Detaly = Vector3.zero;
                            parms.triggerModule=EventType.EventPress;
                            SendRayEvent(EventType.EventPress, parms);    
                        } 
                    }
                }
                else
                {
                    // Missing everything clears the hit and resets the enter state, so the next
                    // hit counts as a fresh entry.
                    m_IsEnter=false;
                    SetLRayHitObject(null);
                    PlatformSetRayHitObject(hit);
                    m_curRayObj=null;
                }
            
            }


            if(Input.GetMouseButtonUp(0))
            {
                if(_lastLICombinactionExecuteSink!=null&&_lastLICombinactionExecuteSink.Length>0&&_lastLHitObject!=null)
                {
                    
                    EventCallBackParameter parms = new EventCallBackParameter(); 
                    parms.obj = _currentLHitObject;
                    // The position comes from the last hit object, while obj is the current one.
                    parms.CurrentPoint = _lastLHitObject.transform.localPosition; 
                    parms.isLeftHand=false;
                    parms.Detaly = Vector3.zero;
                    parms.triggerModule=EventType.EventRelease;
                    SendRayEvent(EventType.EventRelease, parms);    
                }
                // Cleared on every button release, even when no release event was sent.
                _currentLICombinactionExecuteSink=null;
                _currentLHitPoint=null;
                _currentLHitObject=null;
            }

            if(Input.GetMouseButton(0))
            {
                if(_currentLICombinactionExecuteSink!=null&&_currentLICombinactionExecuteSink.Length>0)
                {
                    
                    EventCallBackParameter parms = new EventCallBackParameter(); 
                    parms.obj = _currentLHitObject;
                    parms.CurrentPoint = _currentLHitObject.transform.localPosition; 
                    parms.isLeftHand=false;
                    // Detaly is the movement between the last and current hit points, worked out
                    // by CalculationDetaly.
                    parms.Detaly = CalculationDetaly(_lastLHitPoint,_currentLHitPoint);
                    parms.triggerModule=EventType.EventDrag;
                    SendRayEvent(EventType.EventDrag, parms);    
                    
                }
            }
#endregion
            base.Update(); 
        }
    }
}
