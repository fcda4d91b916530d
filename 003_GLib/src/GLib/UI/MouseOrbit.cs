/*
 * Orbits this transform around a target at a fixed distance, facing it, while the mouse or a
 * single touch is dragged. Show sets the target, distance, pitch limits and starting yaw and
 * pitch, and places the transform at once. LateUpdate then passes drag input to Move, which
 * accumulates yaw and pitch, clamps the pitch and recomputes rotation and position. Input is
 * ignored while the pointer is over UI or the given scroll rect is dragging.
 */
namespace GLib.UI {
using GLib.Common;
using GLib;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MouseOrbit : MonoBehaviour
{
    [Header("需要配置摄像机初始角度,把这个打开看日志")]
    public bool isConfigStartPos = false;
    public Transform target;

    private float distance = 30f;
    private float xSpeed = 250f;
    private float ySpeed = 120f;

    private float yMinLimit = -20f;
    private float yMaxLimit = 80f;

    /// <summary>
    /// Accumulated yaw (x) and pitch (y) in degrees; Start seeds them from the current Euler
    /// angles.
    /// </summary>
    private float x = 0.0f;
    private float y = 0.0f;

    public float mSpeed = 10f;

    private LoopScrollRect m_loopScrollRect;

    private Quaternion rotation;
    private Vector3 position;

    /// <summary>
    /// True once the button was already held on the previous frame. The first pressed frame only
    /// sets it, so movement starts on the second frame.
    /// </summary>
    private bool m_click = false;

    public void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
    }

    private void LateUpdate()
    {
        if (EventSystem.current.IsPointerOverGameObject())
            return;

        if (m_loopScrollRect != null)
        {
            if (m_loopScrollRect.dragging)
            {
                return;
            }
        }

        if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Input.GetMouseButton(0))
            {
                if (target && m_click)
                {
                    Move(true);
                }
                m_click = true;
            }
            else
            {
                m_click = false;
            }
        }
        else
        {
            // Outside the Windows editor, only exactly one touch drives the orbit; with any other
            // touch count m_click keeps its last value.
            if (Input.touchCount == 1)
            {
                if (Input.GetMouseButton(0))
                {
                    if (target && m_click)
                    {
                        Move(true);
                    }
                    m_click = true;
                }
                else
                {
                    m_click = false;
                }
            }
        }
    }

    public void Show(Transform _target, Vector2 vector2, float _distance = 30, float _yMinLimit = -20, float _yMaxLimit = 80, LoopScrollRect loopScrollRect = null)
    {
        m_loopScrollRect = loopScrollRect;
        target = _target;
        distance = _distance;
        yMinLimit = _yMinLimit;
        yMaxLimit = _yMaxLimit;
        x = vector2.x;
        y = vector2.y;
        Move(false);
    }

    private float damping = 50f;
    private void Move(bool isReturn)
    {
        x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
        y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

        // From LateUpdate, a frame with no axis movement returns here and leaves the transform as
        // it is. Show passes false, so it always positions the transform.
        if (isReturn)
        {
            if (Input.GetAxis("Mouse X") == 0 && Input.GetAxis("Mouse Y") == 0)
                return;
        }

        if (isConfigStartPos)
        {
            Debug.Log("x:" + x.ToString() + ",y" + y.ToString());
        }

        GHelp.FireExecute(17617, 4, 0, false);


        // Example: y at 370 wraps to 10 and stays; y at 100 clamps to the default yMaxLimit of 80.
        y = ClampAngle(y, yMinLimit, yMaxLimit);

        rotation = Quaternion.Euler(y, x, 0);
        // Places the transform distance units behind the target along the rotated forward axis, so
        // it faces the target.
        position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.transform.position;
        transform.rotation = rotation;
        transform.position = position;

        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
        transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * damping);


    }



    float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
        {
            angle += 360F;
        }
        if (angle > 360F)
        {
            angle -= 360F;
        }
        return Mathf.Clamp(angle, min, max);
    }
}
}
