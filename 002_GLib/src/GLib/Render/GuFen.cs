/*
 * Drives a task step that shows a plane and a board and picks the board's material from the task
 * id and an alignment value. The step ends when a matching fire event arrives or when the object
 * is pressed while drawing is allowed. Init activates both objects, remembers the task id and
 * raises a material-update event carrying the plane. Ending or releasing the step hides both
 * objects.
 */
using GLib.Common;
using Cinemachine;
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// 刮粉
    /// </summary>
    public class GuFen : OperateBase
    {
        public GameObject m_S00_Plane;

        public GameObject M_QiBan;

        private int id;
        public override void Init(TaskInfo info)
        {
            base.Init(info);
            m_S00_Plane.SetActive(true);
            M_QiBan.SetActive(true);
            id = info.Id;
            GHelp.FireExecute((ushort)GameEvent.GameUpdatePrefabMaterial, (byte)MessageSrcType.UI, (uint)info.Id, this.m_S00_Plane);
        }
        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);

            if (isEnable == true)
            {
                GHelp.SetCamera((int)(POSTITVEType._10), 1, true);
            }
            // Runs whether the collider is being enabled or disabled, so the board material is
            // chosen again on both calls.
            SwitchQiBan();
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameFire, (byte)MessageSrcType.UI, 0);
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameFailure, (byte)MessageSrcType.UI, 0);
        }
        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameFire, (byte)MessageSrcType.UI, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameFailure, (byte)MessageSrcType.UI, 0);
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

        }

        public override void Release()
        {
            base.Release();
            m_S00_Plane.SetActive(false);
            M_QiBan.SetActive(false);
        }
        public override void OnPress()
        {
            base.OnPress();
            // m_CanDraw comes from the base class; a press while it is false does nothing here
            // beyond the base handling.
            if (m_CanDraw == true)
            {
                OperateEnd(true);
            }
        }

        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case (ushort)GameEvent.GameFire:
                    {
                        // The event context must be a boxed int equal to this step's task id. An
                        // id of 0 never ends the step, so a step whose task id is 0 ignores every
                        // fire event.
                        if (id == (int )pContext)
                        {
                            if (id != 0)
                            {
                                OperateEnd(true);
                            }
                        }

                    }
                    break;
                case (ushort)GameEvent.GameFailure:
                    break;
            }
        }

        /// <summary>
        /// For ids 1000 and 2100, the last board name is set whatever the alignment, and a Gold
        /// material is loaded for alignment 1 or a Silver one for 2. For 3100, both the last name
        /// and the loaded material depend on the alignment. Any other id, or an alignment other
        /// than 1 or 2, loads nothing.
        /// </summary>
        void SwitchQiBan()
        {

            int isAligneds=GHelp.GetQiBanAligneds();
             if (id == 1000)
            {
                 GHelp.SetLastMatQiBanName("Mat_QiBan_S04");
                 if (1 == isAligneds)
                { 
                      LoadButtomMaterial( "Mat_QiBan_S03_Gold_Clean");
                }
                else if (2 == isAligneds)
                {
                    LoadButtomMaterial("Mat_QiBan_S03_Silver_Clean");
                }
            }
            if (id == 2100)
            {
                GHelp.SetLastMatQiBanName("Mat_QiBan_S08");
                if (1 == isAligneds)
                { 
                    LoadButtomMaterial("Mat_QiBan_S07_Gold_Clean");
                }
                else if (2 == isAligneds)
                {
                    LoadButtomMaterial("Mat_QiBan_S07_Silver_Clean");
                }
            }
            if(id == 3100)
            {
                if (1 == isAligneds)
                {
                    GHelp.SetLastMatQiBanName("Mat_QiBan_S15_Gold");
                    LoadButtomMaterial("Mat_QiBan_S13_Gold_GClean");
                }
                else if (2 == isAligneds)
                {
                    GHelp.SetLastMatQiBanName("Mat_QiBan_S15_Silver");
                    LoadButtomMaterial("Mat_QiBan_S13_Silver_SDirt");
                }
            }
        }

        /// <summary>
        /// Appends the name to the QiBan materials folder and loads the result onto the board's
        /// MeshRenderer. For example, Mat_QiBan_S03_Gold_Clean becomes
        /// Prefab/Materials/QiBan/Mat_QiBan_S03_Gold_Clean.
        /// </summary>
        void LoadButtomMaterial(string name)
        {
            string[] split = name.Split('_');
            string materialPath = "Prefab/Materials/QiBan/";
            materialPath += name;
            GHelp.LoadMaterial(materialPath, M_QiBan.GetComponent<MeshRenderer>());
        }
    }
}
