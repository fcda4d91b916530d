/*
 * Runs a step on a cube. Init shows the cube and stores the task id. Enabling the collider moves
 * the camera and loads a silver or gold material chosen by GHelp.GetQiBanAligneds. The step ends
 * on a press while m_CanDraw is true or on an ANSWERCAR_ALING_START event carrying the task id.
 * Ending hides both the plane and the cube, while Release hides only the cube.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    //用旗帜盒P2Ab
    public class ZhanQi :OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject Cube;

        /// <summary>
        /// Task id from Init; 0 never matches the start event.
        /// </summary>
        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            Cube.SetActive(true);
            id = info.Id;
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {

                GHelp.SetCamera(10, 1, true, null, 5f);
                SwitchQiBan();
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

        public override void OnPress()
        {
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }
        public override void StartStatus()
        {
            base.StartStatus();
        }
        public override void EndStatus()
        {
            base.EndStatus();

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
            Cube.SetActive(false);
        }


        private void SwitchQiBan() // 切换旗板
        {
            // Only 2 selects silver; every other value, including 0 and 1, falls through to gold.
            int index = GHelp.GetQiBanAligneds(); //2:银  
            if (index == 2)
            {
                LoadButtomMaterial("Mat_QiBan_S16_Silver");
            }
            else
            {
                LoadButtomMaterial("Mat_QiBan_S16_Gold");
            }
        }

        /// <summary>
        /// Records the material name with GHelp.SetDaMoQiBan, then loads
        /// ConstPath.SYSSTEM_MATERIALS plus the name, joined with no separator, onto the cube's
        /// MeshRenderer.
        /// </summary>
        private void LoadButtomMaterial(string name)
        {
            GHelp.SetDaMoQiBan(name);
            string[] textures = name.Split('_');
            string path = ConstPath.SYSSTEM_MATERIALS;
            path += name;
            GHelp.LoadMaterial(path, Cube.GetComponent<MeshRenderer>());

        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.ANSWERCAR_ALING_START:
                    // Example: id 4 with context 4 ends the step; a non-int context throws on the
                    // cast.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }
    }
}
