/*
 * Lets the mouse inspect an object: each Update spins it about its own up axis, scales it
 * uniformly with the scroll wheel between m_MinScale and m_MaxScale, and drags it while the left
 * button is held. Awake records the local transform for Reset and caches Camera.main for MoveDrag,
 * which keeps its drag state in isdrage, go, screenSpace and offset across frames.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class ObjectMoving : MonoBehaviour
    {
        public float m_RotationSpeed;

        //scale上下限制
        public float m_ScaleSpeed;
        public float m_MaxScale;
        public float m_MinScale;

        //初始状态记录
        Vector3 m_initialPosition;
        Quaternion m_initialRotation;
        Vector3 m_initialScale;

        //拖拽
        bool isdrage = false;
        bool m_initialCaptured = false;
        Camera cam;
        GameObject go;
        Vector3 screenSpace;
        Vector3 offset;


        private void Awake()
        {
            m_initialPosition = transform.localPosition;
            m_initialRotation = transform.localRotation;
            m_initialScale = transform.localScale;
            m_initialCaptured = true;
            cam = Camera.main;
        }

        public void Reset()
        {
            // Unity also calls a method named Reset from the editor when the component is added or
            // reset; this flag stops that call from applying values before Awake has recorded any.
            if (!m_initialCaptured)
            {
                return;
            }
            transform.localPosition = m_initialPosition;
            transform.localRotation = m_initialRotation;
            transform.localScale = m_initialScale;
        }

        public void Update()
        {
            RotateMove();
            ScaleChange();
            MoveDrag();
        }

        public void RotateMove()
        {
            //自动旋转
            transform.Rotate(Vector3.up, m_RotationSpeed * Time.deltaTime);
        }
        public void ScaleChange()
        {
            var dir = 1;
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                dir = 1;
            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                dir = -1;
            }
            else
            {
                dir = 0;
            }
            if (dir != 0)
            {
                // Example: scale (1,1,1) with dir 1, deltaTime 0.02 and m_ScaleSpeed 5 adds 0.1
                // per axis, giving (1.1,1.1,1.1) before clamping.
                var scale = transform.localScale + dir * Vector3.one * Time.deltaTime * m_ScaleSpeed;
                transform.localScale = ClampVec(m_MinScale, scale, m_MaxScale);
            }
        }

        public Vector3 ClampVec(float min, Vector3 v, float max)
        {
            // Only x is clamped and copied to all axes, so a scale such as (2.1,1.1,1.1) becomes
            // (2.1,2.1,2.1).
            var vx = Mathf.Clamp(v.x, min, max);
            return new Vector3(vx, vx, vx);
        }
        public void MoveDrag()
        {
            // While not dragging, a collider of this object or its children under the cursor makes
            // this object the drag target.
            if (!isdrage)
            {
                var ray = cam.ScreenPointToRay(Input.mousePosition);
                // IsChildOf is also true for the object itself, so a hit on this object or any
                // descendant selects it.
                if (Physics.Raycast(ray, out var hit) && hit.collider.transform.IsChildOf(transform))
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.red);
                    go = gameObject;
                    screenSpace = cam.WorldToScreenPoint(go.transform.position);
                    // offset is the object position minus the cursor's world point at the object's
                    // screen depth, so the grab point stays under the cursor.
                    offset = go.transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));

                }
            }
            // If the button is not held, go is cleared in the same frame; while dragging, the
            // raycast is skipped, so moving off the object keeps the drag.
            if (go != null)
            {
                if (Input.GetMouseButton(0))
                {
                    var curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
                    var curPosition = cam.ScreenToWorldPoint(curScreenSpace) + offset;
                    go.transform.position = curPosition;
                    isdrage = true;
                }
                else
                {
                    go = null;
                    isdrage = false;
                }
            }
        }
    }
}
