/*
 * Queued command that makes an entity jump to a position and, on success, reports the landing to
 * the game server. run waits for the entity's view to finish creation, then sends the jump command
 * once, after breaking any attack action. On later calls it watches the entity's jump state:
 * JumpSuccess sends JumpFinish_CS and returns true, JumpFail sets m_isEnd. release resets the jump
 * state to None so the entity is not left marked as jumping.
 */
using Game.Entity;
using UnityEngine;

namespace GLib.Common
{

    public class HandleCommandEntityJump : IHandleCommand
    {
        private uint m_uidEntity;
        private float m_height;
        private Vector3 m_position;

        /// <summary>
        /// An empty id makes SendMessage send nothing.
        /// </summary>
        private string m_targetId;  //存储id,跳成功后发送给服务器

        private float m_fOverWaittingTime;

        private float m_jumpDuration = 1.0f;
        /// <summary>
        /// Guards the jump so it is sent once per command; later calls only read the jump state.
        /// </summary>
        private bool m_isSendJump = false;
        private bool m_isEnd = false;
        private float m_fOverTime = 2f; //秒
        public HandleCommandEntityJump(SHandleCommand_EntityJump data)
        {
            m_uidEntity = data.EntityUID;
            m_height = data.Height;
            m_position = data.Position;
            m_targetId = data.TargetId;
            m_jumpDuration = data.JumpDuration;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Jump;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            IEntity entity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity != null)
            {
                entity.SetJumpState(EntityJumpDef.None);
            }

            m_uidEntity = 0;
            m_height = 0f;
            m_isSendJump = false;
            m_isEnd = false;
            m_fOverWaittingTime = 0f;
        }

        public bool run()
        {
            // The 2-second wait only grows while the entity is missing or not yet created, so
            // after the jump is sent the command waits on the jump state alone.
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            IEntity entity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity != null)
            {
                bool isFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(entity.GetEntityViewID());
                if (isFinish)
                {
                    if (!m_isSendJump)
                    {
                        m_isSendJump = true;
                        // An entity already mid-jump ends this command without sending a second
                        // jump.
                        if (entity.GetJumpState() == EntityJumpDef.Jumping)
                        {
                            m_isEnd = true;
                            return false;
                        }
                        cmd_Jump data = new cmd_Jump() { Height = m_height, Position = m_position, JumpDuration = m_jumpDuration };

                        // For a person, the break message goes to the tank when mounted, otherwise
                        // to the entity, and is sent only when a tank part exists.
                        if (entity.GetEntityClass().IsPerson())
                        {
                            IPersonTankPart part = (((object)entity) as ICreature).GetEntityPart(EntityPart.PersonTankPart) as IPersonTankPart;
                            if (part != null)
                            {
                                if (part.IsOnTank())
                                {

                                    part.GetTank().OnMessage(EntityMessage.EM_BREAK_ATTACK_ACTION);
                                }
                                else
                                {
                                    entity.OnMessage(EntityMessage.EM_BREAK_ATTACK_ACTION);
                                }
                            }
                        }
                        else
                        {
                            entity.OnMessage(EntityMessage.EM_BREAK_ATTACK_ACTION);
                        }

                        GHelp.sendEntityCommand(entity.GetEntityViewID(), (int)ECmdType.eCmdJump, 0, "", data);

                    }
                    if (entity.GetJumpState() == EntityJumpDef.JumpSuccess)
                    {
                        SendMessage();
                        return true;
                    }
                    else if (entity.GetJumpState() == EntityJumpDef.JumpFail)
                    {
                        m_isEnd = true;
                    }
                }
                else
                {
                    m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                }
            }
            else
            {
                m_fOverWaittingTime += UnityEngine.Time.deltaTime;
            }

            return false;
        }

        public void update()
        {
        }

        public bool finish()
        {
            return m_isEnd;
        }
        #region OnPause
        public void OnPause()
        {
        }
        #endregion
        /// <summary>
        /// Builds a client-to-game-server packet for the entity module's jump-finish action,
        /// pushing the header and then the protobuf body with the target id and current position.
        /// </summary>
        void SendMessage()
        {
            if (string.IsNullOrEmpty(m_targetId))
                return;
            JumpFinish_CS msg = new JumpFinish_CS();
            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (pEntity == null)
            {
                return;
            }
            // The position is sent as "x:y:z" with a dot as the decimal separator.
            string pos = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}:{2}", pEntity.GetPosition().x,
                pEntity.GetPosition().y,
                pEntity.GetPosition().z);
            msg.Properties.Add("SyncPosition",pos );
            msg.TargetId = m_targetId;
            SGameMsgHead head;
            head = new SGameMsgHead();
            head.SerialNumber = GHelp.GenSerialNumber();
            head.SrcEndPoint = (int)EMessageEndPointType.MSG_ENDPOINT_CLIENT;
            head.DestEndPoint = (int)EMessageEndPointType.MSG_ENDPOINT_GAMESVR;
            head.wKeyModule = (ushort)ESystemModuleType.ModuleEntity;
            head.wKeyAction = (ushort)WGEntityAction.ACTION_CLIENT_JUMPFINISH;
            CPacketSend packet = new CPacketSend();
            packet.Push(head);
            packet.PushPB(msg);
            GlobalGame.Instance.NetManager.SendMessage(packet);
        }
    }
}
