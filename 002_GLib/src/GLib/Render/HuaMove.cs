/*
 * Press-to-finish step for m_DouJiaHua. Its start position is recorded once in Awake and restored
 * on each Init. The object is outlined when the collider opens, and any press ends the operation
 * as a success with no tool check.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class HuaMove : OperateBase
    {
        /// <summary>
        /// Local position captured in Awake; Init and Release put the object back here.
        /// </summary>
        Vector3 pos = Vector3.zero;
        public GameObject m_DouJiaHua;
        public override void Awake()
        {
            base.Awake();
            pos = m_DouJiaHua.transform.localPosition;
        }
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_DouJiaHua.SetActive(true);
            m_DouJiaHua.transform.localPosition = pos;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                GHelp.SetCamera(21, 1);

                SetOutLine(true);
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            SetOutLine(false);
            m_DouJiaHua.SetActive(false);
            // Release restores the Awake position, but ending parks the hidden object at the local
            // origin; the next Init moves it back.
            m_DouJiaHua.transform.localPosition = Vector3.zero;
            base.OperateEnd(isSuccess);
        }

        public override void OnPress()
        {
            base.OnPress();
            OperateEnd(true);
        }

        public override void Release()
        {
            base.Release();
            SetOutLine(false);
            m_DouJiaHua.SetActive(false);
            m_DouJiaHua.transform.localPosition = pos;
        }

        public override void Update()
        {
            base.Update();
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
        }
    }
}
