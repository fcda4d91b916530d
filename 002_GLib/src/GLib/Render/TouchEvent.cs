/*
 * Tracks up to two touch points from a TouchInputWrap. Each frame it turns the reported touch
 * count into one-frame down and up edges, a press state, per-frame position deltas, and two-finger
 * zoom and rotation amounts. Init must run first, because it creates the wrapper and the Finger
 * slots. Update must then run once per frame before any query. Phase queries read the Finger
 * objects the wrapper fills, and the rest read TouchPoint state. LockTouch makes most queries
 * return false or zero, but CurPos, the phase queries and the UI check ignore the lock.
 */
using UnityEngine;

namespace GLib.Render
{
/// <summary>
/// m_bDownTrigger armed means the next pressed frame sets m_bDown for that frame only and arms
/// m_bUpTrigger. The first later frame without the point then sets m_bUp once and re-arms the down
/// trigger.
/// </summary>
public class TouchPoint
{
    public bool
        m_bDown = false,
        m_bDownTrigger = false,
        m_bUp = false,
        m_bUpTrigger = false,
        m_bPress = false;
    public Vector2
        m_OldPos = Vector2.zero,
        m_CurPos = Vector2.zero,
        m_DelPos = Vector2.zero;
}

public class TouchEvent
{
    private TouchPoint
        m_TouchPoint1 = new TouchPoint(),
        m_TouchPoint2 = new TouchPoint();
    /// <summary>
    /// Both are zero unless both points are pressed.
    /// </summary>
    private float m_fZoomSpeed = 0.0f, m_fRotAngle = 0.0f;
    /// <summary>
    /// The touch count from the previous Update. It starts at 0, so the first touch counts as a
    /// change.
    /// </summary>
    private int m_iTouchCount = 0;
    /// <summary>
    /// The rotation threshold is in degrees and the zoom threshold is in pixels; smaller changes
    /// are reported as 0.
    /// </summary>
    private float m_fRotAccuracy = 0.8f;
    private float m_fZoomAccuracy = 4.0f;
    private bool m_bLock = false;
    public TouchInputWrap input;
    /// <summary>
    /// Two slots the wrapper writes through ref. Entries stay null until a touch fills them.
    /// </summary>
    Finger[] myFinger = null;
    public bool Init()
    {
        // Arming both down triggers makes the very first press produce a down edge.
        m_TouchPoint1.m_bDownTrigger = true;
        m_TouchPoint2.m_bDownTrigger = true;
        input = new TouchInputWrap();
        myFinger = new Finger[2];
        return true;
    }

    public void Update()
    {
        // No touches: both points are released, and each emits its up edge once if armed.
        if (input.TouchCount() <= 0)
        {
            m_TouchPoint1.m_bPress = false;
            m_TouchPoint2.m_bPress = false;
            if (m_TouchPoint1.m_bUpTrigger == true)
            {
                m_TouchPoint1.m_bUp = true;
                m_TouchPoint1.m_bUpTrigger = false;
                m_TouchPoint1.m_bDownTrigger = true;
            }
            else
            {
                m_TouchPoint1.m_bUp = false;
            }

            if (m_TouchPoint2.m_bUpTrigger == true)
            {
                m_TouchPoint2.m_bUp = true;
                m_TouchPoint2.m_bUpTrigger = false;
                m_TouchPoint2.m_bDownTrigger = true;
            }
            else
            {
                m_TouchPoint2.m_bUp = false;
            }
            
        }
        else if (input.TouchCount() == 1)
        {
            // With exactly one touch, point 2 is treated as released, so a lifted second finger
            // gets its up edge here.
            m_TouchPoint1.m_bPress = true;
            m_TouchPoint1.m_CurPos = input.GetMouseTouch(0, ref myFinger[0]).position;
            m_TouchPoint2.m_bPress = false;

            if (m_TouchPoint1.m_bDownTrigger == true)
            {
                m_TouchPoint1.m_bDown = true;
                m_TouchPoint1.m_OldPos = m_TouchPoint1.m_CurPos;
                m_TouchPoint1.m_bDownTrigger = false;
                m_TouchPoint1.m_bUpTrigger = true;
            }
            else
            {
                m_TouchPoint1.m_bDown = false;
            }

            if (m_TouchPoint2.m_bUpTrigger == true)
            {
                m_TouchPoint2.m_bUp = true;
                m_TouchPoint2.m_bUpTrigger = false;
                m_TouchPoint2.m_bDownTrigger = true;
            }
            else
            {
                m_TouchPoint2.m_bUp = false;
            }
        }
        else
        {
            m_TouchPoint1.m_bPress = true;
            m_TouchPoint1.m_CurPos = input.GetMouseTouch(0, ref myFinger[0]).position;
            m_TouchPoint2.m_bPress = true;
            m_TouchPoint2.m_CurPos = input.GetMouseTouch(1, ref myFinger[1]).position;

            if (m_TouchPoint1.m_bDownTrigger == true)
            {
                m_TouchPoint1.m_bDown = true;
                m_TouchPoint1.m_OldPos = m_TouchPoint1.m_CurPos;
                m_TouchPoint1.m_bDownTrigger = false;
                m_TouchPoint1.m_bUpTrigger = true;
            }
            else
            {
                m_TouchPoint1.m_bDown = false;
            }

            if (m_TouchPoint2.m_bDownTrigger == true)
            {
                m_TouchPoint2.m_bDown = true;
                m_TouchPoint2.m_OldPos = m_TouchPoint2.m_CurPos;
                m_TouchPoint2.m_bDownTrigger = false;
                m_TouchPoint2.m_bUpTrigger = true;
            }
            else
            {
                m_TouchPoint2.m_bDown = false;
            }
        }

        // On any change in count, old and current positions are resynced and deltas zeroed. This
        // keeps a finger landing or lifting from showing up as a jump. With one touch, point 2 is
        // snapped onto finger 0's position.
        if (m_iTouchCount != input.TouchCount())
        {
            if (input.TouchCount() == 1)
            {
                m_TouchPoint1.m_OldPos = input.GetMouseTouch(0, ref myFinger[0]).position;
                m_TouchPoint1.m_CurPos = input.GetMouseTouch(0, ref myFinger[0]).position;
                m_TouchPoint1.m_DelPos = Vector2.zero;
                m_TouchPoint2.m_OldPos = input.GetMouseTouch(0, ref myFinger[0]).position;
                m_TouchPoint2.m_CurPos = input.GetMouseTouch(0, ref myFinger[0]).position;
                m_TouchPoint2.m_DelPos = Vector2.zero;
            }
            else if (input.TouchCount() > 1)
            {
                m_TouchPoint1.m_OldPos = input.GetMouseTouch(0, ref myFinger[0]).position;
                m_TouchPoint1.m_CurPos = input.GetMouseTouch(0, ref myFinger[0]).position;
                m_TouchPoint1.m_DelPos = Vector2.zero;
                m_TouchPoint2.m_OldPos = input.GetMouseTouch(1, ref myFinger[1]).position;
                m_TouchPoint2.m_CurPos = input.GetMouseTouch(1, ref myFinger[1]).position;
                m_TouchPoint2.m_DelPos = Vector2.zero;
            }
            m_fZoomSpeed = 0.0f;
            m_fRotAngle = 0.0f;
            m_iTouchCount = input.TouchCount();
        }

        if (m_TouchPoint1.m_bPress == true && m_TouchPoint2.m_bPress == true)
        {
            // Must run before the OldPos updates below. Afterwards, old and current positions
            // match and both results would be 0.
            m_fZoomSpeed = CalculateZoom();
            m_fRotAngle = CalculateAngle();
        }
        else
        {
            m_fZoomSpeed = 0.0f;
            m_fRotAngle = 0.0f;
        }

        if (m_TouchPoint1.m_bPress == true)
        {
            // For example, a point moving from (100,50) to (104,47) gives a delta of (4,-3).
            m_TouchPoint1.m_DelPos = m_TouchPoint1.m_CurPos - m_TouchPoint1.m_OldPos;
            m_TouchPoint1.m_OldPos = m_TouchPoint1.m_CurPos;
        }
        if (m_TouchPoint2.m_bPress == true)
        {
            m_TouchPoint2.m_DelPos = m_TouchPoint2.m_CurPos - m_TouchPoint2.m_OldPos;
            m_TouchPoint2.m_OldPos = m_TouchPoint2.m_CurPos;
        }
    }

    public void LockTouch(bool bLock)
    {
        m_bLock = bLock;
    }

    /// <summary>
    /// Returns false when locked or for any index other than 0 or 1. TouchUp and TouchPress follow
    /// the same rule.
    /// </summary>
    public bool TouchDown(int iIndex)
    {
        if (!m_bLock)
        {
            if (iIndex == 0)
                return (m_TouchPoint1.m_bDown);
            if (iIndex == 1)
                return (m_TouchPoint2.m_bDown);
        }
        return false;
    }

    public bool TouchUp(int iIndex)
    {
        if (!m_bLock)
        {
            if (iIndex == 0)
                return (m_TouchPoint1.m_bUp);
            if (iIndex == 1)
                return (m_TouchPoint2.m_bUp);
        }
        return false;
    }

    public bool TouchPress(int iIndex)
    {
        if (!m_bLock)
        {
            if (iIndex == 0)
                return (m_TouchPoint1.m_bPress);
            if (iIndex == 1)
                return (m_TouchPoint2.m_bPress);
        }
        return false;
    }

    public bool IsTouchedBegin(int index)
    {
        // Only index 0 or 1 is valid, since myFinger has two slots. A slot not yet filled gives
        // false.
        return myFinger[index] != null && myFinger[index].phase == TouchPhase.Began;
    }

    public bool IsTouchedMove(int index)
    {
        return myFinger[index] != null && myFinger[index].phase == TouchPhase.Moved;
    }

    public bool IsTouchedEnd(int index)
    {
        return myFinger[index] != null && myFinger[index].phase == TouchPhase.Ended;
    }

    public bool IsTouchedOnUILayer(int index)
    {
        return input.IsTouchedOnUILayer(index);
    }

    public Vector2 TouchPos(int iIndex)
    {
        if (!m_bLock)
        {
            if (iIndex == 0)
                return (m_TouchPoint1.m_CurPos);
            if (iIndex == 1)
                return (m_TouchPoint2.m_CurPos);
        }
        return Vector2.zero;
    }

    public Vector2 DelPos(int iIndex)
    {
        if (!m_bLock)
        {
            if (iIndex == 0)
                return (m_TouchPoint1.m_DelPos);
            if (iIndex == 1)
                return (m_TouchPoint2.m_DelPos);
        }
        return Vector2.zero;
    }

    /// <summary>
    /// Unlike TouchPos, this ignores the lock.
    /// </summary>
    public Vector2 CurPos(int iIndex)
    {
        if (iIndex == 0)
            return (m_TouchPoint1.m_CurPos);
        else if (iIndex == 1)
            return (m_TouchPoint2.m_CurPos);
        return Vector2.zero;
    }

    public float ZoomSpeed()
    {
        if (!m_bLock)
            return m_fZoomSpeed;
        return 0.0f;
    }

    public float RotAngle()
    {
        if (!m_bLock)
            return m_fRotAngle;
        return 0.0f;
    }

    /// <summary>
    /// The change in pixel distance between the two points since the last frame. For example,
    /// fingers 100 apart that move to 103 give 3, which falls under 4 and becomes 0; moving to 110
    /// gives 10.
    /// </summary>
    public float CalculateZoom()
    {
        float dist1 = (m_TouchPoint1.m_OldPos.x - m_TouchPoint2.m_OldPos.x) * (m_TouchPoint1.m_OldPos.x - m_TouchPoint2.m_OldPos.x) + (m_TouchPoint1.m_OldPos.y - m_TouchPoint2.m_OldPos.y) * (m_TouchPoint1.m_OldPos.y - m_TouchPoint2.m_OldPos.y);
        float dist2 = (m_TouchPoint1.m_CurPos.x - m_TouchPoint2.m_CurPos.x) * (m_TouchPoint1.m_CurPos.x - m_TouchPoint2.m_CurPos.x) + (m_TouchPoint1.m_CurPos.y - m_TouchPoint2.m_CurPos.y) * (m_TouchPoint1.m_CurPos.y - m_TouchPoint2.m_CurPos.y);
        dist1 = Mathf.Sqrt(dist1);
        dist2 = Mathf.Sqrt(dist2);
        float result = dist2 - dist1;
        if (Mathf.Abs(result) < m_fZoomAccuracy)
        {
            result = 0.0f;
        }
        return result;
    }

    /// <summary>
    /// Returns how far the line between the fingers turned since last frame, in degrees from -180
    /// to 180. For example, 350 to 10 gives -340, which the wrap branch turns into 20. Results
    /// under 0.8 become 0.
    /// </summary>
    private float CalculateAngle()
    {
        Vector2 vV2 = m_TouchPoint2.m_OldPos - m_TouchPoint1.m_OldPos;
        Vector2 vV1 = m_TouchPoint2.m_CurPos - m_TouchPoint1.m_CurPos;
        Vector2 vDirRef = new Vector2(1.0f, 0.0f);
        float fAngle1 = Vector2.Angle(vDirRef, vV2);
        float fAngle2 = Vector2.Angle(vDirRef, vV1);
        // Vector2.Angle is unsigned, 0 to 180. Mirroring vectors below the x axis gives a full 0
        // to 360 heading; for example, (0,-1) gives 90, which becomes 270.
        if (vV2.y < 0)
        {
            fAngle1 = 360.0f - fAngle1;
        }
        if (vV1.y < 0)
        {
            fAngle2 = 360.0f - fAngle2;
        }
        float fResult = fAngle2 - fAngle1;
        // Handles a turn across the 0/360 line. The result is brought back into the range
        // -180 to 180.
        if (Mathf.Abs(fResult) > 180)
        {
            if (fResult < 0)
            {
                fResult = fResult + 360.0f;
            }
            else
            {
                fResult = fResult - 360.0f;
            }
        }
        if (Mathf.Abs(fResult) < m_fRotAccuracy)
        {
            fResult = 0.0f;
        }
        return fResult;
    }
}

/// <summary>
/// Per-finger data that TouchInputWrap.GetMouseTouch writes into the slots TouchEvent passes by
/// ref.
/// </summary>
public class Finger
{
    
    public int fingerIndex;
    public int touchCount;// 当前屏幕上的手指
    public Vector2 startPosition;// 一个手指第一次触碰屏幕的位置
    public Vector2 complexStartPosition;// 一个手指第一次触碰除下面按钮区域(Joystick,Buttons)的其它屏幕范围
    public Vector2 position;
    public Vector2 deltaPosition;// 上一次触碰屏幕的位置
    public Vector2 oldPosition;
    public int tapCount;
    public float deltaTime;
    /// <summary>
    /// Read by IsTouchedBegin, IsTouchedMove and IsTouchedEnd. position supplies each point's
    /// current position.
    /// </summary>
    public TouchPhase phase;
}
}
