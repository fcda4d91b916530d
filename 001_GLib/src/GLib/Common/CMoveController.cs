/*
 * Turns joystick state and path requests into movement for creatures. Create registers the module
 * with GlobalGame under argument 2, and each FixedUpdate polls the joystick to switch the hero's
 * 3D move manager in and out of joystick control. MoveTarget copies a path and gives it to the
 * tank part when the creature is on a tank. Otherwise it delivers the points to the creature as a
 * locally built MSG_ACTION_CALC packet and then sends a self-move entity command carrying the
 * path. MoveEnd sends a move-end command for the entity found by uid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    public class CMoveController : IMoveController
    {
        private bool m_bLastJoyControl = false;
        private bool m_bLastSampingState = false;
        public Vector3 m_vLastPosition = Vector3.zero;
        public float m_fLastAngle = 0f;
        public List<Vector3> m_tempPaths = new List<Vector3>();

        public string ModuleName
        {
            get; set;
        }

        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }

        public float Progress
        {
            get;
            set;
        }

        public bool Create()
        {
            GlobalGame.Instance.RegisterModuleEvent(this, 2);
            return true;
        }

        public void Release()
        {
            GlobalGame.Instance.UnRegisterModuleEvent(this);
        }

        public void Update()
        {
        }

        public void FixedUpdate()
        {
            HeroCheckInput();
        }

        public void LateUpdate()
        {
        }

        public void OnExecute(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
        }

        public bool MoveTarget(ICreature creature, List<Vector3> pathList, byte bFlag)
        {
            // Null paths and paths with fewer than two points are rejected.
            if (pathList == null || pathList.Count < 2)
                return false;
            // The copy is what the tank part and param.listPath receive, so the caller's list is
            // not shared with them.
            List<Vector3> vPathPoint = new List<Vector3>();
            for (int i = 0; i < pathList.Count; ++i)
                vPathPoint.Add(pathList[i]);

            // A null creature falls back to the hero.
            ICreature o = creature != null ? creature : GlobalGame.Instance.EntityClient.GetHero();
            if (o == null)
            {
                TRACE.ErrorLn("MoveController::OnEventSelMoveTarget hero == null", null);
                return false;
            }
            int nNumPoints = vPathPoint.Count;


            //如果在载具上，向载具发送移动命令
            IPersonTankPart part = o.GetEntityPart((uint)EntityPartID.EntityPart_Tank) as IPersonTankPart;
            // On a tank, only the driver may move it; a passenger gets false and no move command
            // is sent.
            if (part != null && part.IsOnTank())
            {
                if (!part.IsOnDriver())
                {
                    return false;
                }
                return part.DriverTankMove(vPathPoint, bFlag, true);
            }

            cmd_MovePos param = new cmd_MovePos();
            param.bFlag = bFlag;
            param.fSendCmdTime = Time.realtimeSinceStartup;
            param.listPath = vPathPoint;

            // The header routes from the client endpoint to the self endpoint for the avatar
            // module. The packet is passed straight to o.OnMessage rather than sent anywhere.
            SGameMsgHead head = default(SGameMsgHead);
            head.SrcEndPoint = (int)EM_EndPointType.EM_EndPointClient;
            head.DestEndPoint = (int)EM_EndPointType.EM_EndPointSelf;
            head.wKeyModule = ModuleID.MODULE_AVATAR;
            head.wKeyAction = (int)AvatarMessage.MSG_ACTION_CALC;

            CPacketSend Msg = new CPacketSend();
            // Points are pushed in path order, and the bytes are wrapped in a CPacketRecv for
            // OnMessage to read.
            for (int i = 0; i < vPathPoint.Count; i++)
            {
                Msg.Push(vPathPoint[i]);
            }
            byte[] InBuffer = Msg.GetByte();
            CPacketRecv InPacket = new CPacketRecv();
            InPacket.Init(InBuffer);
            o.OnMessage((uint)AvatarMessage.MSG_ACTION_CALC, head, InPacket);

            // Sent after the calc message, carrying the same copied path and the send time in
            // realtimeSinceStartup.
            GHelp.sendEntityCommand(o.GetEntityViewID(), (int)EntityCommand.Command_SelfMove, 0, "", param);

            return true;
        }


        private void HeroCheckInput()
        {
            IEntityFactory pEntityFactory = GlobalGame.Instance.EntityFactory;
            if (pEntityFactory == null) return;

            bool bJoyControl = pEntityFactory.IsJoyStickCtrol();

            IPerson p = GlobalGame.Instance.EntityClient.GetHero();
            if (p == null) return;

            I3DMoveManager pMoveManager = p.Get3DMoveManager();
            if (pMoveManager == null) return;
            // When the sampling flag is set, joystick control is switched off for this tick, the
            // flag is cleared, and nothing else is checked.
            if (this.m_bLastSampingState)
            {
                pMoveManager.JoystickControl = false;
                this.m_bLastSampingState = false;
                return;
            }
            else
            {
                // If there is joystick input neither now nor on the last tick, nothing is written.
                // Example: stick held gives true; on release, last is true, so false is written
                // once and last becomes false; on later ticks the method returns here.
                if (!bJoyControl && !this.m_bLastJoyControl)
                {
                    return;
                }
                //处于约束状态
                bool candmove = p.CanMove();

                // A hero that cannot move loses joystick control even while the stick is held.
                bool res = bJoyControl && candmove;

                pMoveManager.JoystickControl = res;
                this.m_bLastJoyControl = res;

            }
        }

        private Vector3 GenNewTarget()
        {
            // Always returns the zero vector.
            return Vector3.zero;
        }

        public bool MoveEnd(Int64 uid)
        {
            ICreature player = GlobalGame.Instance.EntityClient.Get(uid) as ICreature;
            if (player == null)
            {
                TRACE.ErrorLn("MoveController::OnEventSelMoveTarget hero == null", null);
                return false;
            }
            // Entities that are not robots need a tank part, or no move-end is sent; robots skip
            // this check.
            if (player.GetEntityType() != EMEntityType.typeRobot)
            {
                IEntityPart tankpart = player.GetEntityPart((uint)EntityPartID.EntityPart_Tank);
                if (tankpart == null)
                {
                    return false;
                }
            }
            GHelp.sendEntityCommand(player.GetEntityViewID(), (int)EntityCommand.Command_SelfMoveEnd, 0, "", null);
            return true;
        }
    }
}
