/*
 * Runs a step with a plane and a cube. Init stores the task id, fires the click effect on the
 * plane, and picks one part of the task's mask texture name according to GHelp.GetQiBanAligneds.
 * That part is sent in an OPERATE_MASk event, and a matching material is loaded onto the cube. The
 * step ends on a press while m_CanDraw is true or on an ANSWERCAR_ALING_START event carrying the
 * task id; ending and releasing both hide the plane and cube.
 */
using System;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 墨线P2AB
    /// </summary>
    public class MoXian : OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject Cube;

        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            // Must be set before SwitchQiBan, because SwitchQiBan sends this id with the
            // OPERATE_MASk event.
            id = info.Id;
            GHelp.FireExecute(ConstDefineGM3D.OPERATE_TASK_CLICK_EFFECT, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, Convert.ToUInt32(info.Id), m_S00_Plane);
            SwitchQiBan(info.MaskTextureName);
            m_S00_Plane.SetActive(true);
            Cube.SetActive(true);
        }

        public override void OnPress()
        {
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if(isEnable)
            {
                GHelp.SetCamera(10, 1, true, null, 5f);
            }
            
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            m_S00_Plane.SetActive(false);
            Cube.SetActive(false);
        }

        public override void Release()
        {
            base.Release();
            m_S00_Plane.SetActive(false);
            Cube.SetActive(false);
        }

        public override void StartStatus()
        {
            base.StartStatus();
        }
        public override void EndStatus()
        {
            base.EndStatus();

        }
        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.ANSWERCAR_ALING_START:
                    // The id must equal the boxed int context and must not be 0; any other context
                    // type throws on the cast.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }
        /// <summary>
        /// MaskTextureName is split on ';' into one part per index. Example: "a;b" with index 1
        /// sends "a" and loads the gold material, and with index 2 sends "b" and the silver one.
        /// Any other index sends nothing and leaves the cube's material unchanged. A null name
        /// throws, and index 2 needs at least two parts or the array access throws.
        /// </summary>
        private void SwitchQiBan(string MaskTextureName)
        {
            string[] str = MaskTextureName.Split(';');
            int index = GHelp.GetQiBanAligneds();
            if (1 == index)
            {
                GHelp.FireExecute(ConstDefineGM3D.OPERATE_MASk, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, Convert.ToUInt32(id), str[0]);
                LoadButtomMaterial("Mat_QiBan_S13_Gold_GClean");
            }
            else if (2 == index)
            {
                GHelp.FireExecute(ConstDefineGM3D.OPERATE_MASk, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE, Convert.ToUInt32(id), str[1]);
                LoadButtomMaterial("Mat_QiBan_S13_Silver_SClean");
            }
        }


        /// <summary>
        /// Records the name through GHelp.SetDaMoQiBan. It then loads ConstPath.SYSSTEM_MATERIALS
        /// with the name appended directly, with no separator, onto the cube's MeshRenderer.
        /// </summary>
        private void LoadButtomMaterial(string name)
        {
            GHelp.SetDaMoQiBan(name);
            string[] textures = name.Split('_');
            string path = ConstPath.SYSSTEM_MATERIALS;
            path += name;
            GHelp.LoadMaterial(path, Cube.GetComponent<MeshRenderer>());

        }
    }
}
