/*
 * Shows a plane and the M_QiBan object for one task step, and ends it on a press while m_CanDraw
 * is true or when EVENT_ID_HUAGAO carries this task's id. Init hands the plane to OprateID
 * listeners and sends a switch texture chosen by GHelp.GetRed. An EVENT_ID_CHANGEQIBAN event
 * reloads M_QiBan's material for ids 600, 1700, 2700 and 3600, then fires EVENT_ID_ZUPANG.
 * EVENT_ID_HUAGAO1 shows or hides both objects for operation "600" while it is not enabled.
 * OperateEnd and Release reset id to 0, which makes both id-guarded cases inert until the next
 * Init.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class SaFen : OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject M_QiBan;

        /// <summary>
        /// Task id from Init. It is reset to 0 when the step ends or is released, which stops the
        /// HUAGAO and CHANGEQIBAN cases from acting.
        /// </summary>
        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            id = info.Id;
            GHelp.FireExecute(OprateID, ByClientScript, (uint)info.Id, m_S00_Plane);

            // With MaskTextureName "A;B", GetRed returning true sends "A" and false sends "B". An
            // empty name sends nothing.
            if (info.MaskTextureName != "")
            {
                var Names = info.MaskTextureName.Split(';');
                if (GHelp.GetRed())
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)info.Id, Names[0]);
                }
                else
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)info.Id, Names[1]);
                }
            }
            m_S00_Plane.SetActive(true);
            M_QiBan.SetActive(true);
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);

            if (isEnable)
            {
                GHelp.SetCamera(10, 1, true, null, 5f);
            }
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_CHANGEQIBAN, ByClientScript, 0);
            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAO1, ByClientScript, 0);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_CHANGEQIBAN, ByClientScript, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO1, ByClientScript, 0);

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
            M_QiBan.SetActive(false);
            // Clearing id keeps later HUAGAO or CHANGEQIBAN events from acting on a finished step.
            id = 0;
        }

        public override void Release()
        {
            base.Release();
            m_S00_Plane.SetActive(false);
            M_QiBan.SetActive(false);
            id = 0;
        }

        public override void OnPress()
        {
            base.OnPress();
            // base.OnPress runs first either way, and the step ends as a success only while
            // m_CanDraw is true.
            if (m_CanDraw)
            {
                OperateEnd(true);
            }
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case NTGlobal.EVENT_ID_HUAGAO:
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
                case NTGlobal.EVENT_ID_CHANGEQIBAN:
                    // Any CHANGEQIBAN event reloads the material while a step is active, whatever
                    // its context. EVENT_ID_ZUPANG follows even when the id matches none of
                    // SwitchQiBan's cases.
                    if (id != 0)
                    {
                        SwitchQiBan();
                        GHelp.FireExecute(NTGlobal.EVENT_ID_ZUPANG, ByClientScript, 0, "");
                    }
                    break;

                case NTGlobal.EVENT_ID_HUAGAO1:
                    // Only the operation whose m_OperateId is "600" reacts; every other instance
                    // returns at once.
                    if (m_OperateId != "600") return;
                    // Acts only while m_operateEnable is false, and the context is a boxed bool. A
                    // false context re-sends the plane and a red or black texture with source 600,
                    // then shows both objects. A true context hides both objects.
                    if (!m_operateEnable)
                    {
                        if (!(bool)pContext)
                        {
                            GHelp.FireExecute(OprateID, ByClientScript, 600, m_S00_Plane);
                            if (GHelp.GetRed())
                            {
                                GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, 600, "T_QiBan_S02_Red_D");
                            }
                            else
                            {
                                GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, 600, "T_QiBan_S02_Black_D");
                            }
                        }
                        m_S00_Plane.SetActive(!(bool)pContext);
                        M_QiBan.SetActive(!(bool)pContext);
                    }

                    break;
            }
        }

        #region 根据火花刷旗版
        /// <summary>
        /// Each listed id picks silver when GetQiBanAligneds returns 2 and gold for any other
        /// value. Ids other than 600, 1700, 2700 and 3600 load nothing.
        /// </summary>
        void SwitchQiBan()
        {
            var qiBanColor = GHelp.GetQiBanAligneds();
            if (id == 600)
            {
                var _Color = GHelp.GetQiBanAligneds();
                if (2 == _Color)
                {
                    LoadButtomMaterial("Mat_QiBan_S03_Silver_Dirt");
                }
                else
                {
                    LoadButtomMaterial("Mat_QiBan_S03_Gold_Dirt");
                }
            }
            if (id == 1700)
            {
                var _Color = GHelp.GetQiBanAligneds();
                if (2 == _Color)
                {
                    LoadButtomMaterial("Mat_QiBan_S07_Silver_Dirt");
                }
                else
                {
                    LoadButtomMaterial("Mat_QiBan_S07_Gold_Dirt");
                }
            }
            if (id == 2700)
            {
                var _Color = GHelp.GetQiBanAligneds();
                if (2 == _Color)
                {
                    LoadButtomMaterial("Mat_QiBan_S13_Silver_SDirt");
                }
                else
                {
                    LoadButtomMaterial("Mat_QiBan_S13_Gold_GDirt");
                }
            }
            if (id == 3600)
            {
                var _Color = GHelp.GetQiBanAligneds();
                if (2 == _Color)
                {
                    LoadButtomMaterial("Mat_QiBan_S17_silver_silver");
                }
                else
                {
                    LoadButtomMaterial("Mat_QiBan_S17_Gold_Gold");
                }
            }
        }
        #endregion
        #region 设置 显示材质球
        /// <summary>
        /// Only task 3600 records its name through GHelp.SetDaMoQiBan. Every id then loads
        /// "Prefab/Materials/QiBan/" + name onto M_QiBan, for example
        /// Prefab/Materials/QiBan/Mat_QiBan_S03_Gold_Dirt for task 600 with gold.
        /// </summary>
        void LoadButtomMaterial(string name)
        {
            if (id == 3600)
            {
                GHelp.SetDaMoQiBan(name);
            }
            var Names = name.Split('_');
            var path = "Prefab/Materials/QiBan/";
            path += name;
            GHelp.LoadMaterial(path, M_QiBan.GetComponent<MeshRenderer>());
        }
        #endregion
    }
}
