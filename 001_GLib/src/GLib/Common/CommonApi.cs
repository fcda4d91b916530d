/*
 * Static helpers that send scene requests from the client to the central server. Each sender
 * builds an SGameMsgHead with a fresh serial number, a client source, a central-server
 * destination, the SCENEAPI module and an action code. It pushes that head and then a protobuf
 * body into a CPacketSend and hands the packet to NetManager. The move requests first run
 * pathfinding from the hero. PickUp also plays a local skill effect before it sends.
 * GetNextJumpPos sends nothing and only computes a target point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GLib;
using game.common;
using game.scene;
using Game.Entity;


namespace GLib.Common
{
    public class CommonApi
    {
        #region 案件需要的api
        /// <summary>
        /// Pathfinds from the hero to the target; FindPathByHero also fills guid, which is sent as
        /// the moving entity's id. An empty path sends nothing, yet the method still returns true.
        /// </summary>
        public static bool RequestEntityMove(float _x, float _y, float _z)
        {
            UnityEngine.Vector3 target = new UnityEngine.Vector3(_x, _y, _z);
            string guid = "";
            List<UnityEngine.Vector3> _position = GHelp.FindPathByHero(target, ref guid);
            if (_position.Count > 0)
            {
                SGameMsgHead head = new SGameMsgHead();
                head.SerialNumber = GHelp.GenSerialNumber();
                head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
                head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
                head.wKeyModule = ModuleID.SCENEAPI;
                head.wKeyAction = SceneAPI.MOVE;
                CPacketSend sd = new CPacketSend();
                sd.Push(head);
                Game.Entity.Entity_Move aa = new Game.Entity.Entity_Move();
                // The last waypoint is overwritten with the exact requested coordinates, so the
                // final point sent is always (_x, _y, _z).
                _position[_position.Count - 1] = new UnityEngine.Vector3(_x, _y, _z);
                foreach (var item in _position)
                {
                    // Waypoints are sent in path order, one PBVec3 per point.
                    aa.Positions.Add(new game.common.PBVec3() { X = item.x,Y = item.y,Z = item.z});
                }
                aa.EntityGuid = guid;
                sd.PushPB(aa);
                GlobalGame.Instance.NetManager.SendMessage(sd);
            }
            return true;
        }


        //返回角色移动到目标的路程总长度
        public static float RequestEntityMoveToLength(float _x, float _y, float _z)
        {
            // Sends the same move packet as RequestEntityMove, then returns the length of the
            // polyline that was sent, or 0 if the path was empty.
            UnityEngine.Vector3 target = new UnityEngine.Vector3(_x, _y, _z);
            string guid = "";
            List<UnityEngine.Vector3> _position = GHelp.FindPathByHero(target, ref guid);
            if (_position.Count > 0)
            {
                SGameMsgHead head = new SGameMsgHead();
                head.SerialNumber = GHelp.GenSerialNumber();
                head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
                head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
                head.wKeyModule = ModuleID.SCENEAPI;
                head.wKeyAction = SceneAPI.MOVE;
                CPacketSend sd = new CPacketSend();
                sd.Push(head);
                Game.Entity.Entity_Move aa = new Game.Entity.Entity_Move();
                _position[_position.Count - 1] = new UnityEngine.Vector3(_x, _y, _z);
                foreach (var item in _position)
                {
                    aa.Positions.Add(new game.common.PBVec3() { X = item.x, Y = item.y, Z = item.z });
                }
                aa.EntityGuid = guid;
                sd.PushPB(aa);
                GlobalGame.Instance.NetManager.SendMessage(sd);
                // Fewer than two points means there is no segment, so the result is 0. For
                // example, points (0,0,0), (3,0,4) and (3,0,10) give 5 + 6 = 11.
                if (_position.Count > 1)
                {
                    float length = 0.0f;//需要移动的路程总长度
                    for (int i = 1; i < _position.Count; i++)
                    {
                        length += Vector3.Distance(_position[i - 1], _position[i]);
                    }
                    return length;
                }
            }
            return 0f;
        }
        #region 开启宝箱
        //开启宝箱
        public static bool StartOpenTreasureBox(string playerGuid, string BoxGuid)
        {
            // Both guids are passed through unchecked in an OPEN_TREASUREBOX request.
            SGameMsgHead head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
            head.wKeyModule = ModuleID.SCENEAPI;
            head.wKeyAction = SceneAPI.OPEN_TREASUREBOX;
            CPacketSend sd = new CPacketSend();
            sd.Push(head);
            Game.Entity.Entity_OpenTreasureBox_CS aa = new Entity_OpenTreasureBox_CS();
            aa.Playerguid = playerGuid;
            aa.Targetguid = BoxGuid;
            sd.PushPB(aa);
            GlobalGame.Instance.NetManager.SendMessage(sd);
            return true;
        }
        #endregion
        #region 拾取
        /// <summary>
        /// 发送拾取请求
        /// </summary>
        /// <returns></returns>
        public static bool PickUp_ToService(string playerGuid, string tragetGuid)
        {
            // Sends a PICK_UP request for the given guids without touching local entities.
            SGameMsgHead head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
            head.wKeyModule = ModuleID.SCENEAPI;
            head.wKeyAction = SceneAPI.PICK_UP;
            CPacketSend sd = new CPacketSend();
            sd.Push(head);
            Game.Entity.Entity_PickUp_CS aa = new Game.Entity.Entity_PickUp_CS();
            aa.Playerguid = playerGuid;
            aa.Targetguid = tragetGuid;
            sd.PushPB(aa);
            GlobalGame.Instance.NetManager.SendMessage(sd);
            return true;
        }
        /// <summary>
        /// An unknown uid returns true with nothing done. An entity whose view is not fully created
        /// returns false, so the caller can try again later. A missing hero returns true with
        /// nothing sent.
        /// </summary>
        public static bool PickUp(long uidEntity)
        {
            IEntity pEnity = GlobalGame.Instance.EntityClient.Get(uidEntity);
            if (pEnity == null)
            {
                return true;
            }
            bool IspcikupFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(pEnity.GetEntityViewID());
            if (!IspcikupFinish)
            {
                return false;
            }
            IPerson hero = GHelp.GetHero();
            if (hero != null)
            {
                // A local attack-skill effect is played from the item's view to the hero's view at
                // the item's position before the request is sent.
                int nCastingID = (int)SkillIDDef.BaseSkillId.SKILL_ATTACK;
                LightingEffectContext ctx = GHelp.GetObjectItem<LightingEffectContext>();
                ctx.id = (uint)nCastingID;
                ctx.ptCenter = pEnity.GetPosition();
                ctx.src = pEnity.GetEntityViewID();
                ctx.target = hero.GetEntityViewID();
                GHelp.sendControllerCommand(EMObjectCommandType.MSG_CREATE_SKILL, nCastingID, "", ctx);

                SGameMsgHead head = new SGameMsgHead();
                head.SerialNumber = GHelp.GenSerialNumber();
                head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
                head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
                head.wKeyModule = ModuleID.SCENEAPI;
                head.wKeyAction = SceneAPI.PICK_UP;
                CPacketSend sd = new CPacketSend();
                sd.Push(head);
                Game.Entity.Entity_PickUp_CS aa = new Entity_PickUp_CS();
                // The player guid is read from the hero, not from a parameter.
                aa.Playerguid = GHelp.GetHero().GetStrGUID();
                aa.Targetguid = pEnity.GetStrGUID();
                sd.PushPB(aa);
                GlobalGame.Instance.NetManager.SendMessage(sd);

                // The local entity is released right after the request is sent, without waiting
                // for a server reply.
                pEnity.Release();
            }
            return true;
        }
        #endregion



        #region 传送点
        /// <summary>
        /// Sends a MOVE_TO request toward a portal for the given player.
        /// </summary>
        public static bool SendMoveTo_Request(string playerGuid, string PortalGuid)
        {
            SGameMsgHead head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
            head.wKeyModule = ModuleID.SCENEAPI;
            head.wKeyAction = SceneAPI.MOVE_TO;
            CPacketSend sd = new CPacketSend();
            sd.Push(head);
            Game.Entity.Entity_MoveTo_CS aa = new Game.Entity.Entity_MoveTo_CS();
            aa.Playerguid = playerGuid;
            aa.TargetGuid = PortalGuid;
            sd.PushPB(aa);
            GlobalGame.Instance.NetManager.SendMessage(sd);
            return true;
        }

        public static bool TriggerPortal(string PortalGuid)
        {
            // Sends a TELESPORTBYPORTAL request with the current hero's guid and the given portal
            // guid.
            SGameMsgHead head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
            head.wKeyModule = ModuleID.SCENEAPI;
            head.wKeyAction = SceneAPI.TELESPORTBYPORTAL;
            CPacketSend sd = new CPacketSend();
            sd.Push(head);
            Game.Entity.Entity_Telesport_CS aa = new Game.Entity.Entity_Telesport_CS();
            aa.Playerguid = GHelp.GetHero().GetStrGUID();
            aa.Portalguid = PortalGuid;
            sd.PushPB(aa);
            GlobalGame.Instance.NetManager.SendMessage(sd);
            return true;
        }
        #endregion
        #region 施法

        /// <summary>
        /// 发送攻击请求
        /// </summary>
        public static bool SendDamage_Requset(string attackGuid,List<string> hitEntity,int skillid,int count)
        {
            // Sends one EntityInfo per hit guid. An empty list still sends the packet with no
            // items.
            SGameMsgHead head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
            head.wKeyModule = ModuleID.SCENEAPI;
            head.wKeyAction = SceneAPI.DAMAGE;
            CPacketSend sd = new CPacketSend();
            sd.Push(head);
            Game.Entity.Entity_Damage_CS aa = new Game.Entity.Entity_Damage_CS();
            aa.Playerguid = attackGuid;
            for (int i = 0; i < hitEntity.Count; i++)
            {
                Entity_Damage_CS.Types.EntityInfo info = new Entity_Damage_CS.Types.EntityInfo();
                info.Guid = hitEntity[i];
                aa.Items.Add(info);
            }
            aa.SkillId = skillid;
            aa.Count = count;
            sd.PushPB(aa);
            GlobalGame.Instance.NetManager.SendMessage(sd);
            return true;
        }
        public static bool SendSkillFinish(string attackGuid,int skillID)
        {
            // The action code comes from SkillID.SKILL_FINISH, while the module is still SCENEAPI.
            SGameMsgHead head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (byte)EMGameMsgEndPoint.MSG_ENDPOINT_CENTRALSERVER;
            head.wKeyModule = ModuleID.SCENEAPI;
            head.wKeyAction = SkillID.SKILL_FINISH;
            CPacketSend sd = new CPacketSend();
            sd.Push(head);
            Skill_SkillFinish aa = new game.scene.Skill_SkillFinish();
            aa.AttackGuid = attackGuid;
            aa.SkillId = skillID;
            sd.PushPB(aa);
            GlobalGame.Instance.NetManager.SendMessage(sd);
            return true;
        }
        #endregion
        public static bool SendPlayVideo(string strVideoPath, string taskId)
        {
            return true;
        }
        //作为一个寻路点，场景中是否有复数的这种点，需要分辨谁更近
        public static UnityEngine.Vector3 GetNextJumpPos(UnityEngine.Vector3 pos,UnityEngine.Vector3 angle,UnityEngine.Vector3 sourcePos,string Distance,bool IsPortal)
        {
            // Distance is a numeric string parsed with float.Parse, which throws on non-numeric
            // text. A value of zero returns pos unchanged.
            if (float.Parse(Distance)==0)
            {
                return pos;
            }
            if (IsPortal)
            {
                // Steps pos by Distance along angle's x and z components; y is left as is.
                pos.x = pos.x + float.Parse(Distance) * angle.x;
                pos.z = pos.z + float.Parse(Distance) * angle.z;
                List<IEntity> list = new List<IEntity>();
                GlobalGame.Instance.EntityClient.GetEntityWorld().GetEntityByType(EMEntityType.typePortal, ref list);
                IEntity nearestPortal = null;
                // Any portal farther than 9999 from the stepped point can never be chosen.
                float MinDis = 9999.0f;
               
                double stepBearing = Math.Atan2((double)(pos.z - sourcePos.z), (double)(pos.x - sourcePos.x));
                // Multiplying by 57.29577951308232, which is 180/π, converts the bearing from
                // radians to degrees.
                double stepBearingDeg = stepBearing * 57.29577951308232;
                foreach (var item in list)
                {
                    double portalBearing = Math.Atan2((double)(item.GetPosition().z - sourcePos.z), (double)(item.GetPosition().x - sourcePos.x));
                    double portalBearingDeg = portalBearing * 57.29577951308232;

                    bool IsInRot = false;
                    // Only portals whose bearing from the source is within 5 degrees of the
                    // stepped point's bearing are candidates. The difference is wrapped at
                    // ±180.
                    if (Mathf.Abs(Mathf.DeltaAngle((float)stepBearingDeg, (float)portalBearingDeg)) <= 5)
                    {
                        IsInRot = true;
                    }
                    
                    if (IsInRot)
                    {
                        float Dis = Vector3.Distance(item.GetPosition(), pos);
                        float DisM = Vector3.Distance(item.GetPosition(), sourcePos);
                        // Portals within 0.5 of sourcePos are skipped. The <= comparison means
                        // that on a distance tie the later portal in the list wins.
                        if (Dis <= MinDis&&DisM>0.5f)
                        {
                            nearestPortal = item;
                            MinDis = Dis;
                        }
                    }
                   
                }
                // If no portal qualifies, the stepped point itself is returned.
                if (nearestPortal!=null)
                {
                    pos = nearestPortal.GetPosition();
                }
            }
            else
            {
                // Snaps angle to the closest of the four axis directions +z, +x, -z and -x,
                // measured by Euclidean distance; on a tie the earlier direction is kept. For
                // example, angle (0.6,0,0.8) is 0.63 from +z and 0.89 from +x, so it snaps to +z.
                UnityEngine.Vector3 vector = new UnityEngine.Vector3(0, 0, 1);
                UnityEngine.Vector3 endVector = vector;
                float round = Vector3.Distance(angle, vector);
                // Vector3 is a struct, so endVector keeps its copy while vector is mutated for the
                // next candidate.
                vector.x = 1; vector.z = 0;
                if (Vector3.Distance(angle, vector) < round)
                {
                    round = Vector3.Distance(angle, vector);
                    endVector = vector;
                }
                vector.x = 0; vector.z = -1;
                if (Vector3.Distance(angle, vector) < round)
                {
                    round = Vector3.Distance(angle, vector);
                    endVector = vector;
                }
                vector.x = -1; vector.z = 0;
                if (Vector3.Distance(angle, vector) < round)
                {
                    round = Vector3.Distance(angle, vector);
                    endVector = vector;
                }
                // The step uses the snapped axis, so the point moves only along x or only along z.
                pos.x = pos.x + float.Parse(Distance) * endVector.x;
                pos.z = pos.z + float.Parse(Distance) * endVector.z;
            }
            return pos;
        }
        #endregion
    }
}
