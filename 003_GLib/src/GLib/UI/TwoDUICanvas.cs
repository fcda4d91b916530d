/*
 * Registers the inspector-assigned 2D canvas, camera and two root transforms on the UIHelper
 * singleton during Awake, so code reading UIHelper can reach them after this object has awoken.
 */
using GLib.Render;
using UnityEngine;

namespace GLib.UI
{
    public class TwoDUICanvas : MonoBehaviour
    {
        public UnityEngine.Canvas m_Canvas;
        public UnityEngine.Camera m_Camera;
        public Transform defaultRoot;
        public Transform tipsRoot;

        public void Awake()
        {
            MonoBehaviourEX<UIHelper>.Instance.m_2DCamera = m_Camera;
            MonoBehaviourEX<UIHelper>.Instance.m_2DCanvas = m_Canvas;
            MonoBehaviourEX<UIHelper>.Instance.defaultRoot = defaultRoot;
            MonoBehaviourEX<UIHelper>.Instance.tipsRoot = tipsRoot;
        }

        public void Start()
        {
        }
    }
}
