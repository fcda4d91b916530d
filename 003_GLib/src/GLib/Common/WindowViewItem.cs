/*
 * Tracks one window object, its parent object, its load state and a queue of callbacks to run once
 * loading ends; callback() fires every queued callback in order and then empties the queue, so
 * each one fires once. The same file adds an InputField subclass that exposes the protected
 * UpdateLabel as a public method.
 */
using SG;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GLib.UI;

namespace GLib.Common
{
    public class WindowViewItem
    {
        public object m_pCreator;
        public GameObject m_gameobject = null;
        public GameObject m_parentGameobject = null;
        public List<WindowLoadCall> m_callback = new List<WindowLoadCall>();
        /// <summary>
        /// Starts as LoadingNone; IsReady is true only after something sets the state to
        /// enWLS_Ready.
        /// </summary>
        public WindowLoadState m_enState = WindowLoadState.enWLS_LoadingNone;
		public Vector3 m_TargetPosition;
		public Transform m_target3DParent;

        public WindowViewItem()
        {
        }

        public void SettingWindowViewItem(GameObject parentObj, GameObject myObj, WindowLoadCall pCallback = null)
        {
            m_gameobject = myObj;
            m_parentGameobject = parentObj;
            if (pCallback != null)
            {
                m_callback.Add(pCallback);
            }
        }

        public void AddCallback(WindowLoadCall pCallback)
        {
            m_callback.Add(pCallback);
        }

        //对象是否加载成功
        public bool IsReady()
        {
            return m_enState == WindowLoadState.enWLS_Ready;
        }

        //是否是parenet对象本身
        public bool IsRootWindow()
        {
            // True when the window was set up with itself as its own parent object.
            return m_gameobject == m_parentGameobject;
        }

        public void callback(object parentObj, object currentObj)
        {
            // Count is read on every pass, so callbacks added while the loop runs also fire before
            // the Clear; null entries are skipped.
            for (int i = 0; i < m_callback.Count; i++)
            {
                if (m_callback[i] != null)
                    m_callback[i](parentObj, currentObj);
            }
            // Emptied after the loop, so a later call runs only callbacks added since this one.
            m_callback.Clear();
        }
    }
}


namespace GLib.Common
{
    // InputField的样式在实际使用时有出入，而且能删除
    public class CanHideInputField : InputField
    {
        // make the method public for de-serialization accessibility
        public void MyUpdateLabel()
        {
            base.UpdateLabel();
        }
    }
}
