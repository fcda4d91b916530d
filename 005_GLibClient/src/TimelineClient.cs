/*
 * Holds the main timeline GameObject and tears it down by firing a destroy event through the event
 * system, with the remaining lifecycle methods left empty.
 */
using UnityEngine;
using GLib.Common;
using System;

namespace GLib.Client
{
    public class TimelineClient : ITimelineClient
    {
        public TimelineClient()
        {

        }
        ~TimelineClient()
        {

        }

        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }
        public bool Create()
        {
            return true;
        }

        public GameObject GetMainTimeline()
        {
            return m_mainTimeline;
        }

        public void SetMainTimeline(GameObject obj)
        {
            this.m_mainTimeline = obj;
        }

        /// <summary>
        /// Does nothing if no timeline is set or Unity has already destroyed it, because the
        /// overloaded != treats a destroyed object as null. Otherwise it fires the destroy event
        /// carrying the object and the stop-script flag, then clears the reference, so a second
        /// call is a no-op.
        /// </summary>
        public void DestroyMainTimeline(bool isStopScript = false)
        {
            if (m_mainTimeline != null)
            {
                opcode_timelineDef param = new opcode_timelineDef();
                param.Obj = m_mainTimeline;
                param.IsStopScript = isStopScript;
                GHelp.FireExecute((ushort)emTimelineExecuteOpcode.enTimeline_DestroyTimeline, (byte)emMSGFromType.MSG_FROM_CLIENTLOGIC, 0, param);
                m_mainTimeline = null;
            }
        }

        public void Release()
        {
        }
        public void FixedUpdate()
        {
        }
        public void LateUpdate()
        {

        }
        public void Update()
        {

        }

        /// <summary>
        /// Public, so it can also be assigned directly without going through SetMainTimeline.
        /// </summary>
        public GameObject m_mainTimeline;
    }
}
