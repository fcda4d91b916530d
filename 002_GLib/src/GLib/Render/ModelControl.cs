/*
 * Lets the user turn a displayed model by dragging with the left mouse button and zoom it with the
 * scroll wheel when that is allowed. The model spins by itself while it isn't being dragged. The
 * rotation axes come from the UI camera's forward direction. Zoom multiplies the scale recorded in
 * Start, so ResetTran can restore the starting pose exactly.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class ModelControl : MonoBehaviour
    {
        //旋转速度
        public float rotateSpeed = 5;
        //滚轮缩放
        public float zoomSpeed = 0.05f;
        //旋转视角的Camera
        public Camera cam;
        //最大缩放
        public float maxScale = 1;
        //最小缩放
        public float minScale = 0.5f;
        Vector3 tempAngel;
        //缩放比例
        private float scale;
        private Vector3 startScale;
        //自动旋转
        public bool autoRotate = false;
        //自动旋转
        public bool TouchautoRotate = false;
        //单指滑动旋转
        public bool m_IsAutoRorate = true;
        //能否缩放
        public bool isChangeScale = false;
        float oldDis = 0;
        float newDis = 0;
        //初始位置
        private Vector3 originalRotate;
        //是否是单击
        bool m_IsCamera;
        /// <summary>
        /// Becomes true after the button has been held for one frame. The first pressed frame only
        /// sets it, so rotation begins on the next frame.
        /// </summary>
        bool m_click = false;
        Touch oldTouch1;//上次触摸点1(手指1)
        Touch oldTouch2;//上次触摸点2(手指2)
        Vector3 nowPos;
        Vector3 oldPos;
        // Use this for initialization
        public void Start()
        {
            //角色原本的朝向
            originalRotate = transform.localEulerAngles;
            startScale = transform.localScale;
            // scale multiplies startScale, not the current size. It starts at 1, matching the
            // shown size.
            scale = 1f;
            cam = MonoBehaviourEX<GlobalQualitySetting>.Instance.UICamera;
        }
        /// <summary>
        ///角色的还原设置
        /// </summary>
        public void ResetTran()
        {
            transform.localScale = startScale;
            transform.localEulerAngles = originalRotate;
            scale = 1f;
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EEngineMsg.MSG_TSEUIEVENT_UPDATE:
                    {

                    }
                    break;
            }
        }
        // Update is called once per frame
        void Update()
        {
            if (cam == null)
                return;
            // Auto-spin needs all three flags. autoRotate is cleared while dragging and set again
            // on release. The rate is rotateSpeed × 10 degrees per second, so 5 gives 50°/s.
            if (m_IsAutoRorate)
                if (autoRotate && TouchautoRotate)
                {
                    //物体自动旋转   
                    transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime * 10, Space.World);
                }

            // Returning here also skips the drag and release bookkeeping, so m_click and
            // autoRotate keep their values while the pointer is over UI.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) //如果当前点击在UI上则return，用于模型的旋转
                return;
            //轴向量
            Vector3 axi = cam.transform.forward;
            axi.Normalize();

            //鼠标左键点击左右拖动    
            nowPos = Input.mousePosition;
            //单指显示全身
            if (Input.GetMouseButton(0))
            {
                if (m_click)
                {
                    autoRotate = false;
                    Vector3 offset = nowPos - oldPos;
                    //物体左右旋转    
                    Vector3 axitAlongZ = Vector3.Cross(axi, Vector3.right);
                    // With the camera facing +Z, forward × right is (0, 1, 0), so a sideways drag
                    // turns about world up. Forward × up is (-1, 0, 0), also applied in world
                    // space.
                    transform.Rotate(axitAlongZ, -Input.GetAxis("Mouse X") * rotateSpeed, Space.World);
                    //物体上下旋转  
                    Vector3 axitAlongX = Vector3.Cross(axi, Vector3.up);
                    transform.Rotate(axitAlongX, -Input.GetAxis("Mouse Y") * rotateSpeed, Space.World);
                }
                m_click = true;
            }
            else
            {
                m_click = false;
                autoRotate = true;
            }
            oldPos = Input.mousePosition;
            if (isChangeScale)
            {
                //鼠标中建滚轮控制缩放 
                if (Input.GetAxis("Mouse ScrollWheel") > 0)
                {
                    // With the defaults, scrolling up from 1 gives 1.05, which clamps back to 1.
                    // Scrolling down steps 0.95, 0.90, and so on, stopping at 0.5.
                    scale += (zoomSpeed);
                    scale = Mathf.Clamp(scale, minScale, maxScale);
                    transform.localScale = startScale * scale;
                }
                if (Input.GetAxis("Mouse ScrollWheel") < 0)
                {
                    scale -= (zoomSpeed);
                    scale = Mathf.Clamp(scale, minScale, maxScale);
                    transform.localScale = startScale * scale;
                }
            }
        }
        //手势修正角度
        float ClampAngle(float angle, float min, float max)
        {
            // Example: angle 350, min 340, max 20 become -10, -20 and 20. The clamp keeps -10,
            // which returns as 350. Angles between 90 and 270 are clamped unshifted.
            if (angle < 90 || angle > 270)
            {      //调整x角度的值在[-180,180]之间   
                if (angle > 180) angle -= 360;
                if (max > 180) max -= 360;
                if (min > 180) min -= 360;
            }  //获取值在最大值与最小值之间的值    
            angle = Mathf.Clamp(angle, min, max);    //将值恢复到[0,360]度之间    
            if (angle < 0) angle += 360;
            return angle;
        }

        private void OnDestroy()
        {
        }
    }
}
