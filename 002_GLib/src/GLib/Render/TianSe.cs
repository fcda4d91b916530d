/*
 * Shows the m_QiBan object and a plane for one task step, and hands the plane to OprateID
 * listeners in Init. The step ends on a press while m_CanDraw is true, or when EVENT_ID_HUAGAO
 * carries this task's id. The event subscriptions are made in OpenCollider and removed in
 * OperateEnd, not in SubEvent and UnSubEvent. For task 500, an EVENT_ID_CHANGEQIBAN context of 2
 * or 22 calls GHelp.SetRed and GHelp.AddQiBanAligned with 1 or 2.
 */
using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class TianSe : OperateBase
    {
        public GameObject m_QiBan;
        public GameObject m_S00_Plane;
        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);

            m_QiBan.SetActive(true);
            m_S00_Plane.SetActive(true);

            id = info.Id;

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

            // The value is read before the isEnable check, so it is fetched even when the collider
            // is being closed.
            var _Color = GHelp.GetQiBanAligneds();
            if (isEnable)
            {
                // Events are subscribed when the collider opens and unsubscribed in OperateEnd, so
                // the step reacts to them only after OpenCollider(true).
                GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
                GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_CHANGEQIBAN, ByClientScript, 0);
                // Task 2600 gets the S11 gold or silver material. Task 3400 gets S13 gold-clean
                // for value 1 and silver-dirt for value 2. Other ids or values load nothing.
                if (id == 2600)
                {
                    if (_Color == 1)
                    {
                        LoadButtomMaterial("Mat_QiBan_S11_Gold");
                    }
                    if (_Color == 2)
                    {
                        LoadButtomMaterial("Mat_QiBan_S11_Silver");
                    }
                }
                if (id == 3400)
                {
                    if (_Color == 1)
                    {
                        LoadButtomMaterial("Mat_QiBan_S13_Gold_GClean");
                    }
                    if (_Color == 2)
                    {
                        LoadButtomMaterial("Mat_QiBan_S13_Silver_SDirt");
                    }
                }
                GHelp.SetCamera(10, 1, true, null, 5f);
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
            m_QiBan.SetActive(false);
            m_S00_Plane.SetActive(false);

            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_HUAGAO, ByClientScript, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_CHANGEQIBAN, ByClientScript, 0);
        }

        public override void Release()
        {
            base.Release();
            m_QiBan.SetActive(false);
            m_S00_Plane.SetActive(false);
        }
        #region 设置 显示材质球
        void LoadButtomMaterial(string name)
        {
            // Records the name with GHelp.SetDaMoQiBan, then loads "Prefab/Materials/QiBan/" +
            // name onto m_QiBan's MeshRenderer.
            GHelp.SetDaMoQiBan(name);
            var Names = name.Split('_');
            var path = "Prefab/Materials/QiBan/";
            path += name;
            GHelp.LoadMaterial(path, m_QiBan.GetComponent<MeshRenderer>());
        }
        #endregion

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
                    if (id == 500)
                    {
                        // The context must be a boxed int. Context 2 sets red and adds value 1;
                        // context 22 clears red and adds value 2. Other ints change nothing here
                        // but still reach the ZUPANG event.
                        if ((int)pContext == 2)
                        {
                            GHelp.SetRed(true);
                            GHelp.AddQiBanAligned(1);
                        }
                        if ((int)pContext == 22)
                        {
                            GHelp.SetRed(false);
                            GHelp.AddQiBanAligned(2);
                        }

                    }
                    // EVENT_ID_ZUPANG fires for every CHANGEQIBAN event, whatever the task id.
                    GHelp.FireExecute(NTGlobal.EVENT_ID_ZUPANG, ByClientScript, 0, "");
                    break;
            }
        }
    }
}
