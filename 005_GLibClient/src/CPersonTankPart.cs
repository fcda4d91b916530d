/*
 * Tracks which tank a person entity is riding, and turns the person's driving input into tank
 * commands and position syncs. The tank is held as a 64-bit UID plus an ITank reference. IsOnTank
 * looks only at the UID, while the movement methods also need the reference, so SetTankEntity
 * (which EnterTank goes through) sets both and PutDownTank and Release clear both. Click movement
 * goes out as a MoveToPositon entity command on the tank's view. Joystick movement remembers the
 * tank position between calls and, on move commands 2 and 3, sends the current position to the
 * server as a sync packet. Release drops the tank through PutDownTank only after Create has
 * succeeded with a person entity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using GLib.Common;
using Game.Entity;
using Google.Protobuf;


namespace GLib.Client
{
    public class CPersonTankPart :IPersonTankPart
    {
        //主人
        private IPerson m_pMaster;

        /// <summary>
        /// Set together with m_uidTank. It can stay non-null after OnMsgGetEventData clears only
        /// the UID, and by then IsOnTank is already false.
        /// </summary>
        private ITank m_pTank;
        /// <summary>
        /// Zero means not on a tank; IsOnTank and every movement method test this value first.
        /// </summary>
        private System.Int64 m_uidTank;


        /// <summary>
        /// Accepts no commands; every call returns false.
        /// </summary>
        public bool onCommand(uint cmdid, int nParam, string strParam, System.Object ptrParam)
        {

            return false;
        }
        /// <summary>
        /// Tank position at the previous joystick call while driving. It starts at the origin, so
        /// the first stop path begins at Vector3.zero unless an earlier joystick call has updated
        /// it.
        /// </summary>
        private Vector3 m_LastJoystickPos = Vector3.zero;
        //-------------------------------------------------
        public CPersonTankPart()
        {
            m_pMaster = null;
            m_pTank = null;
            m_uidTank = 0;
        }
        ~CPersonTankPart()
        {
            m_pMaster = null;
            m_pTank = null;
        }

        public void	Release()
        {
            // PutDownTank runs only for a part that was created with a master. The fields below
            // are zeroed in every case, so a second Release just zeroes them again.
            if (m_pMaster != null)
            {
                this.PutDownTank();
                m_pMaster = null;
            }
            m_pTank = null;
            m_uidTank = 0;
        }

        public void	Restore()
        {
            // Releasing returns the part to the same field values the constructor sets.
            Release();
        }


        public bool	Create(IEntity pMaster, object pszData)
        {
            // Only person entities can own this part. A null or non-person master leaves m_pMaster
            // unchanged and returns false.
            if (pMaster == null || pMaster.GetEntityClass().IsPerson() == false)
            {
                return false;
            }
            m_pMaster = (IPerson)pMaster;
            return true;

        }

        public uint GetPartID()
        {
            // The enum value is narrowed to a byte before it widens to uint, so only its low 8
            // bits form the part ID.
            return (byte)EntityPartID.enumEntityPartVehicle;
        }


        public int OnMessage(uint dwMsgID, CPacketRecv pszMsg)
        {
            return 0;
        }

        //	获得拥有实体对象的指针
        public IEntity GetMaster()
        {
            return m_pMaster;
        }

        //	激活部件
        public bool	Active(object pszContext)
        {
            return true;
        }
        //	冻结一个部件
        public bool	Freeze(object pszContext)
        {

            return true;

        }

        public bool	ImportBuildContext(IMessage pszContext, int nLen)
        {
            return true;
        }

        //-------------------------------------


        //事件
        public void OnExecute(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            // No message id has a case here, so each subscribed id reaches default and is logged
            // as unhandled.
            switch (dwMsgID)
            {
                //默认
                default:
                    {
                        TRACE.ErrorLn("人物实体载具功能控制部件尚有一个消息订阅了但未处理，msgid = " + dwMsgID.ToString(), null);
                        break;
                    }
            }
        }
        public bool OnVote(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            // Votes default to allowed: an id without a case is logged but still returns true.
            bool bAllow = true;

            switch (dwMsgID)
            {
                //载具移动
                case (uint)PersonVote.PersonVoteMerge_TankMove:
                    // OnVoteTankMove always returns true, so tank moves are never vetoed here.
                    bAllow = OnVoteTankMove(dwMsgID, pGameMsgHead, pszMsg, 0);
                    break;

                default:
                    {
                        TRACE.ErrorLn("人物实体载具功能控制部件尚有一个投票消息订阅了但未处理，msgid = " + dwMsgID.ToString(), null);
                        break;
                    }
            }

            return bAllow;
        }
        public void OnMsgGetEventData(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg)
        {
            if (pszMsg == null)
            {
                return;
            }

            // Any non-null message clears only the UID. m_pTank keeps its reference, but IsOnTank
            // now returns false, so the movement methods stop acting.
            m_uidTank = 0;
        }


        // 操作：载具行走
        public bool DriverTankMove(List<Vector3> vPathList, byte bFlag, bool bClientMoveFlag = true)
        {
            bool bRet = false;

            // Count is read before the state checks, so a null list throws even when the person is
            // not on a tank.
            int nPathNode = vPathList.Count;

            if (IsOnTank() && m_pTank != null)
            {
                if (IsOnDriver())
                {
                    // While driving, an empty path is logged and rejected. Off a tank, the method
                    // returns false without logging.
                    if (nPathNode < 1)
                    {
                        TRACE.ErrorLn("DriverTankMove() 叫载具行走失败， 原因：obuf.good()=false", null);
                        return false;
                    }


                    // With bClientMoveFlag false nothing is sent, yet the method still returns
                    // true. DriverTankMoveJoystick calls it this way and sends its own sync packet
                    // afterwards.
                    if (bClientMoveFlag)
                    {
                        cmd_MovePos cmdParam = new cmd_MovePos();
                        cmdParam.bFlag = bFlag;
                        // Stamps the command with real time since startup, which Time.timeScale
                        // does not affect.
                        cmdParam.fSendCmdTime = Time.realtimeSinceStartup;

                        cmdParam.listPath = vPathList;

                        //  主角导航到指定的位置,由服务器端处理客户端的点击消息
                        GHelp.sendEntityCommand(m_pTank.GetEntityViewID(), (int)TankEvent.MoveToPositon, 0, "", cmdParam);
                    }
                    // True means a command was accepted for a tank with a non-empty path.
                    bRet = true;
                }
            }
            return bRet;
        }

        // 投票：载具行走
        public bool OnVoteTankMove(uint dwMsgID, SGameMsgHead pGameMsgHead, System.Object pszMsg, int nLen)
        {
            // The message is not inspected, so every vote is allowed.
            bool bAllow = true;

            return bAllow;
        }

        /*
	 *￡设置载具
	 */
        public void SetTankEntity(Int64 uidTank, ITank tank)
        {
            // Both values are stored as given. Passing a UID of 0 with a tank still leaves
            // IsOnTank false.
            m_uidTank = uidTank;
            m_pTank = tank;
        }

        public ITank GetTank()
        {
            return m_pTank;
        }
        public Int64 GetTankUID()
        {
            return m_uidTank;
        }

        public bool IsOnTank()
        {
            // Only the UID decides; a set m_pTank with a zero UID still counts as not on a tank.
            if (m_uidTank == 0)
            {
                return false;
            }
            return true;
        }

        public bool IsOnDriver()
        {
            // Returns true unconditionally, so every person on a tank is treated as its driver.
            return true;
        }

        public bool IsHero()
        {
            // A reference comparison with the current hero entity.
            if (m_pMaster == GHelp.GetHero())
            {
                return true;
            }

            return false;
        }

        public bool PutDownTank()
        {
            // Both the UID and the reference must be set. Otherwise nothing is cleared and false
            // is returned.
            if (IsOnTank() && m_pTank != null)
            {
                m_uidTank = 0;
                m_pTank = null;
                return true;
            }

            return false;
        }



        /************************************************************************/
        /* 人物进入载具                                                         */
        /************************************************************************/
        public bool EnterTank(ICreature person, ITank tank)
        {
            // The tank is recorded locally before the command is sent, so IsOnTank is true from
            // this call on, whatever happens to the Enter command.
            SetTankEntity(tank.GetUID(), tank);
            EnterTankContext enterTank = GHelp.GetObjectItem<EnterTankContext>();
            // The cast keeps only the low 32 bits of the 64-bit UID; for example, a UID of
            // 0x100000005 gives a TankID of 5.
            enterTank.TankID = (uint)tank.GetUID();
            enterTank.EnterID = person.GetEntityViewID();
            // The Enter command targets the tank's view and carries the rider's view id.
            GHelp.sendEntityCommand(tank.GetEntityViewID(), (int)TankEvent.Enter, 0, "", enterTank);         
            return true;
        }


        /************************************************************************/
        /* 人物退出载具                                                         */
        /************************************************************************/
        public bool ExitTank()
        {
            // Leaves the tank fields untouched; only PutDownTank and Release clear them.
            return true;
        }

        public bool DriverTankMoveJoystick(SMsgActionJoystick3DMove_CS msgJoystickCmd)
        {
            bool bRet = false;

            if (IsOnTank() && m_pTank != null)
            {
                if (IsOnDriver())
                {
                    // Only move commands 2 and 3 build a path. Any other value only updates the
                    // remembered position below.
                    if (msgJoystickCmd.bMoveCmd == 2 || msgJoystickCmd.bMoveCmd == 3)
                    {
                        List<Vector3> pathList = new List<Vector3>();
                        // The two-node path runs from the position stored on the previous call to
                        // the tank's current position, for example (0,0,0) then (4,0,2) on the
                        // first move.
                        pathList.Add(m_LastJoystickPos);
                        pathList.Add(m_pTank.GetPosition());
                        byte bFlag = 0x80;
                        // Called with bClientMoveFlag false, so it only validates and sends no
                        // MoveToPositon command; the sync packet below does the sending.
                        DriverTankMove(pathList, bFlag, false);
                        SendNavMeshPathMessage(pathList, bFlag);
                    }
                    // Updated on every driving call, whatever the command, so the next path starts
                    // from here.
                    m_LastJoystickPos = m_pTank.GetPosition();
                    bRet = true;
                }                       
            }
            return bRet;
        }


        /// <summary>
        /// 发送路过节点信息到服务器
        /// </summary>
        /// <param name="pathList"></param>
        private bool SendNavMeshPathMessage(List<Vector3> pathList, byte bFlag)
        {
            // A list of more than 200 nodes is refused with a log entry. The joystick path always
            // has 2 nodes, and the list is checked here only for its length.
            if (pathList.Count > 200)
            {
                TRACE.ErrorLn("发送移路径节点给服务器 nPathNode >" + 200.ToString() 	 + ",发送失败", null);
                return false;
            }


            MCSyncPos_CS protoMessage = new MCSyncPos_CS();
            // The position travels as "x:y:z" text under the key SyncPosition, formatted with the
            // invariant culture, so the decimal separator does not depend on the locale.
            string strValue = string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}",
                m_pTank.GetPosition().x, m_pTank.GetPosition().y, m_pTank.GetPosition().z);
            protoMessage.Properties.Add("SyncPosition", strValue);
            // The target is the tank's string GUID, not the numeric UID held in m_uidTank.
            protoMessage.TargetId = m_pTank.GetStrGUID();

            SGameMsgHead MsgHead = new SGameMsgHead();
            // Each packet gets a fresh serial number.
            MsgHead.SerialNumber = GHelp.GenSerialNumber();

            MsgHead.SrcEndPoint = 1;
            MsgHead.DestEndPoint = 6;

            MsgHead.wKeyModule = (ushort)ModuleID.Entity;
            MsgHead.wKeyAction = (ushort)EntityMessageID.MsgSyncPostion;
            CPacketSend NetPacket = new CPacketSend();
            // The header is pushed before the protobuf body, so the packet holds them in that
            // order.
            NetPacket.Push<SGameMsgHead>(MsgHead);
            NetPacket.PushPB<MCSyncPos_CS>(protoMessage);
            GlobalGame.Instance.NetManager.SendMessage(NetPacket);
            return true;

        }

        /// <summary>
        /// Death messages are accepted and ignored.
        /// </summary>
        public void OnDie(Entity_Die_SC pszMsg)
        {
        }
    }
}
