/*
 * Shows one of several result models and lets the user spin it. A CHANGE_ACHIEVCAM event moves the
 * camera, with GHelp.ScoresWindow as its callback, and activates the model picked by the event's
 * number; RESULT_END hides them all. Each frame the object turns slowly about its y axis unless a
 * left-button drag that began over it is in progress. During such a drag, mouse movement rotates
 * it around the camera's axes.
 */
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 成绩展示动态模型
    /// </summary>
    public class Showcase : MonoBehaviour, IEventExecuteSink
    {
        public List<GameObject> m_ShowcaseObjects;

        /// <summary>
        /// True from a left press over the object until the left button is released anywhere.
        /// </summary>
        bool isMouseDown = false;
        Vector3 curMousePos = Vector3.zero;
        private void Awake()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.CHANGE_ACHIEVCAM, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.RESULT_END, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
        }
        private void Start()
        {
        }
        private void Update()
        {
            // 界面展示旋转
            if (isMouseDown == false)
            {
                // Rebuilds the angles with x and z set to 0, so any tilt left over from dragging
                // is removed on the first idle frame. The turn is 0.1 degrees per frame, so its
                // speed follows the frame rate.
                float y = transform.localEulerAngles.y;
                transform.localEulerAngles = new Vector3(0, y + 0.1f, 0);
            }
            if (Input.GetMouseButton(0))
            {
                if (isMouseDown)
                {
                    // Pixels of mouse movement since the last frame, times 0.1, give degrees.
                    // Example: moving 40 pixels right turns the object -4 degrees about the
                    // camera's up axis; moving 20 pixels up turns it 2 degrees about the camera's
                    // right axis.
                    float rotX = (Input.mousePosition.x - curMousePos.x)*0.1f;
                    float rotY = (Input.mousePosition.y - curMousePos.y) * 0.1f;
                    curMousePos = Input.mousePosition;
                    transform.Rotate(Camera.main.transform.up, -rotX, Space.World);
                    transform.Rotate(Camera.main.transform.right, rotY, Space.World);
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                isMouseDown = false;
            }
        }
        /// <summary>
        /// Runs only while the pointer is over this object's collider, so a drag can start only on
        /// the object, though it continues after the pointer leaves.
        /// </summary>
        private void OnMouseOver()
        {
            if (Input.GetMouseButtonDown(0))
            {
                curMousePos = Input.mousePosition;
                isMouseDown = true;
            }
        }
        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.CHANGE_ACHIEVCAM, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.RESULT_END, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);

            
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case ConstDefineGM3D.CHANGE_ACHIEVCAM:
                    GHelp.SetCamera(11, 2, true, GHelp.ScoresWindow, 5.0f);
                    // Event values 1 to 4 map to list entries 0 to 3, and other values activate
                    // nothing. The list needs an entry for each value sent. Entries activated
                    // earlier stay active until RESULT_END.
                    switch ((int)pContext)
                    {
                        case 1:
                            m_ShowcaseObjects[0].SetActive(true);
                            break;
                        case 2:
                            m_ShowcaseObjects[1].SetActive(true);
                            break;
                        case 3:
                            m_ShowcaseObjects[2].SetActive(true);
                            break;
                        case 4:
                            m_ShowcaseObjects[3].SetActive(true);
                            break;
                    }
                    break;
                case ConstDefineGM3D.RESULT_END:
                    foreach (var item in m_ShowcaseObjects)
                    {
                        item.SetActive(false);
                    }
                    break;
            }
        }
    }
}
