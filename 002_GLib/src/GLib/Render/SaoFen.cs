/*
 * Shows a plane and the M_QiBan object for one task step, and ends it on a press while m_CanDraw
 * is true or when EVENT_ID_HUAGAO carries this task's id. Init takes one of two paths. A non-empty
 * TaskOperateDate hides the plane and arms a click sound in Update. An empty one sends a switch
 * texture and loads a material chosen by task id and GHelp.GetQiBanAligneds. OperateEnd clears the
 * flag, which stops the click sound.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class SaoFen : OperateBase
    {
        public GameObject m_S00_Plane;
        public GameObject M_QiBan;

        private int id;
        /// <summary>
        /// Set to "1" by Init when the task has a TaskOperateDate, and cleared by OperateEnd.
        /// Update plays the sound only while it is "1".
        /// </summary>
        private string m_TaskOperateDate;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            id = info.Id;

            // The plane goes to OprateID listeners before Init decides whether to show it.
            GHelp.FireExecute(OprateID, ByClientScript, (uint)info.Id, m_S00_Plane);
            if (info.TaskOperateDate != "")
            {
                m_TaskOperateDate = "1";
                // On this path, Init applies no switch texture or material.
                m_S00_Plane.SetActive(false);
            }
            else
            {
                SwitchQiBan(info.MaskTextureName);
                m_S00_Plane.SetActive(true);
            }
            // M_QiBan is shown on both paths.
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
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_CHANGEQIBAN, ByClientScript, 0);
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);

            m_TaskOperateDate = "";
            if (m_S00_Plane.activeSelf)
            {
                m_S00_Plane.SetActive(false);
            }
            M_QiBan.SetActive(false);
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
            M_QiBan.SetActive(false);
        }

        public override void Update()
        {
            base.Update();
            if (m_TaskOperateDate == "1")
            {
                // Plays sound 22 on every left-button press, not only on presses over this object.
                if (Input.GetMouseButtonDown(0))
                {
                    GHelp.PlayMusic(22, AudioTagClass.AudioSound);
                }
            }
        }
        public override void OnPress()
        {
            base.OnPress();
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
                    // The context must be a boxed int, and a zero id never matches.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }

        #region 根据任务刷旗版
        void SwitchQiBan(string MaskTextureName)
        {
            // An empty name returns before any event is fired or material is changed.
            if (MaskTextureName == "")
            {
                return;
            }

            var Names = MaskTextureName.Split(';');

            // Ids 700, 1800 and 2800 each send Names[0] with the gold material for value 1, and
            // Names[1] with the silver material for value 2. Other values and other ids change
            // nothing. With "A;B" and task 1800 at value 2, "B" is sent and
            // Mat_QiBan_S07_Silver_Clean is loaded.
            if (id == 700)
            {

                var _Color = GHelp.GetQiBanAligneds();
                if (1 == _Color)
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, Names[0]);
                    LoadButtomMaterial("Mat_QiBan_S03_Gold_Clean");
                }
                else if (2 == _Color)
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, Names[1]);
                    LoadButtomMaterial("Mat_QiBan_S03_Silver_Clean");
                }
            }

            if (id == 1800)
            {
                var _Color = GHelp.GetQiBanAligneds();
                if (1 == _Color)
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, Names[0]);
                    LoadButtomMaterial("Mat_QiBan_S07_Gold_Clean");
                }
                else if (2 == _Color)
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, Names[1]);
                    LoadButtomMaterial("Mat_QiBan_S07_Silver_Clean");
                }
            }

            if (id == 2800)
            {
                var _Color = GHelp.GetQiBanAligneds();
                if (1 == _Color)
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, Names[0]);
                    LoadButtomMaterial("Mat_QiBan_S13_Gold_GClean");
                }
                else if (2 == _Color)
                {
                    GHelp.FireExecute(NTGlobal.EVENT_ID_SWITCH, ByClientScript, (uint)id, Names[1]);
                    LoadButtomMaterial("Mat_QiBan_S13_Silver_SClean");
                }
            }
        }
        #endregion
        #region 设置 显示材质球
        /// <summary>
        /// Records the name through GHelp.SetLastMatQiBanName for every id, then loads
        /// "Prefab/Materials/QiBan/" + name onto M_QiBan's MeshRenderer.
        /// </summary>
        void LoadButtomMaterial(string name)
        {
            GHelp.SetLastMatQiBanName(name);
            var Names = name.Split('_');
            var path = "Prefab/Materials/QiBan/";
            path += name;
            GHelp.LoadMaterial(path, M_QiBan.GetComponent<MeshRenderer>());
        }
        #endregion
    }
}
