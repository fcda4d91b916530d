/*
 * Shows a plane and a cube for one task step, and ends the step on a press while m_CanDraw is true
 * or when EVENT_ID_HUAGAO carries this task's id. Init stores the id that OpenCollider and
 * OnExecute both read, so Init must run first. When the collider opens, the gold or silver content
 * is picked from GHelp.GetQiBanAligneds: 1 picks gold and 2 picks silver.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class DaMo : OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject Cube;

        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);

            m_S00_Plane.SetActive(true);
            Cube.SetActive(true);
            id = info.Id;

            // Hands the plane to listeners of the OprateID event, with the task id as the source.
            GHelp.FireExecute(OprateID, ByClientScript, (uint)info.Id, m_S00_Plane);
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

            if (isEnable)
            {
                GHelp.SetCamera(10, 1, true, null, 5f);
                // Task 2302 only swaps the cube's material. Every other id instead fires a texture
                // switch picked from the ';'-separated MaskTextureName.
                if (id == 2302)
                {
                    SwitchQiBan();
                }
                else
                {
                    if (G_operateInfo.MaskTextureName != "")
                    {
                        var Names = G_operateInfo.MaskTextureName.Split(';');
                        var NewName = "";
                        var _Color = GHelp.GetQiBanAligneds();
                        // Example: with MaskTextureName "A;B", value 1 sends "A" and loads gold,
                        // and value 2 sends "B" and loads silver. Any other value loads nothing
                        // and still fires the switch with an empty name.
                        if (1 == _Color)
                        {
                            NewName = Names[0];
                            LoadButtomMaterial("Mat_QiBan_S09_Gold");
                        }
                        if (2 == _Color)
                        {
                            NewName = Names[1];
                            LoadButtomMaterial("Mat_QiBan_S09_Silver");
                        }

                        GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, NewName);
                    }
                }

            }
        }

        public override void SubEvent()
        {
            base.SubEvent();

            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            // Both objects are hidden after the base call, whether the step succeeded or failed.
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

        public override void Release()
        {
            base.Release();
            m_S00_Plane.SetActive(false);
            Cube.SetActive(false);
        }

        #region 根据火花刷旗版
        void SwitchQiBan()
        {
            if (id == 2302)
            {
                var _Color = GHelp.GetQiBanAligneds();
                switch (_Color)
                {
                    case 1:
                        LoadButtomMaterial("Mat_QiBan_S09_Gold");
                        break;
                    case 2:
                        LoadButtomMaterial("Mat_QiBan_S09_Silver");
                        break;
                }
            }
        }
        #endregion
        #region 设置 显示材质球
        /// <summary>
        /// Records the name through GHelp.SetDaMoQiBan, then loads "Prefab/Materials/QiBan/" + name
        /// onto the cube's MeshRenderer. For example, Mat_QiBan_S09_Gold becomes
        /// Prefab/Materials/QiBan/Mat_QiBan_S09_Gold.
        /// </summary>
        void LoadButtomMaterial(string name)
        {
            GHelp.SetDaMoQiBan(name);
            var Names = name.Split('_');
            var path = "Prefab/Materials/QiBan/";
            path += name;
            GHelp.LoadMaterial(path, Cube.GetComponent<MeshRenderer>());
        }
        #endregion

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);

            switch (wEventID)
            {
                case NTGlobal.EVENT_ID_HUAGAO:
                    // The context must be a boxed int task id. The id != 0 test keeps a zero
                    // context from matching before Init has set id.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }
    }
}
