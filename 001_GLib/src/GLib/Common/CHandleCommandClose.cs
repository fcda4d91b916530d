/*
 * Moves one entity toward a target point on the XZ plane as a queued command and reports arrival
 * by firing AUTO_WALK_CLOSE_END. The constructor captures the target, the radius and an optional
 * preset path, and subscribes to the position-change event. The command queue then calls run each
 * frame. run plans a path through the navigation manager, hands it to the move controller, and
 * later polls whether the entity is still moving so it can plan again once it stops. run returning
 * true means arrival, while m_isEnd, read through finish, marks giving up or an outside position
 * change. release stops movement, applies the final rotation and unsubscribes.
 */
using System;
using System.Collections.Generic;
using Game.Entity;
using UnityEngine;

namespace GLib.Common
{
    public class CHandleCommandClose : IHandleCommand, IEventExecuteSink
    {
        /// <summary>
        /// Counts MoveTarget rejections; more than 256 ends the command.
        /// </summary>
        private uint m_dwMoveFailTimes = 0;
        protected bool m_bAntoFindPath = true;
        protected bool m_bAdjustMoveDis = true;
        protected bool m_bAdjustEndPos = true;
        private const float MAX_MOVE_STEP = 64;
        private const int MOVE_STATE_CHECK_INTERVAL = 2000;
        /// <summary>
        /// Compared against squared distances, so arrival means within about 0.1 units on the XZ
        /// plane.
        /// </summary>
        private const float MOVE_STATE_MIN_DISTANCE = 0.01f;
        private const float CHECK_HORSE_MIN_DISTANCE = 24f;
        private const float RIDE_HORSE_DISTANCE = 0f;

        /// <summary>
        /// Tick from Api.GetTickCount after which run starts polling IsSourceMoving; set 2000 ms
        /// ahead after each accepted MoveTarget, then moved 100 ms forward per poll.
        /// </summary>
        private int m_nCheckMoveStateStartTick = 0;
        /// <summary>
        /// True until run's first distance check, which is the only check that uses
        /// m_fAvailableRadius.
        /// </summary>
        private bool m_bFirstCheck = true;

        /// <summary>
        /// Set by OnPause; while set, run stores the flat distance travelled from m_vStartPos in
        /// m_fHasMoveDistance.
        /// </summary>
        private bool m_bNeedCallHorse = false;
        private float m_fHasMoveDistance = 0;
        private Vector3 m_vStartPos = Vector3.zero;
        long m_uidHero;
        protected Vector3 m_ptTarget;

        Vector3 m_ptSourceTarget;
        protected float m_fAvailableRadius;
        /// <summary>
        /// Maximum number of path points accepted; a longer path ends the command. Zero in the data
        /// becomes 4096.
        /// </summary>
        int m_nGiveupDistance;
        float m_fKeepSpace;
        bool m_bIsMoving;
        protected float m_fMoveMaxDistance;
        /// <summary>
        /// Incremented for each started move and for each frame the entity sits at the origin;
        /// above 256 the command ends.
        /// </summary>
        protected uint m_dwRetryTimes;
        uint m_uidEntity;
        /// <summary>
        /// Seconds added only while the entity cannot be found; reaching m_fOverTime ends the
        /// command.
        /// </summary>
        float m_fOverWaittingTime;
        private float m_fOverTime = 2f; //秒
        /// <summary>
        /// Facing applied in release; values at or below -9997 skip that rotation.
        /// </summary>
        private float m_fRotation;
        private MoveMode m_eMoveMode;

        // 实体是否死亡
        private bool m_bIsDIE = false;

        public CHandleCommandClose(SHandleCommand_Close data)
        {
            m_uidEntity = data.EntityUID;
            m_ptTarget = data.ptTargetTile;
            m_ptSourceTarget = data.ptTargetTile;
            m_fAvailableRadius = data.fDistance;
            m_nGiveupDistance = data.nGiveupDistance == 0 ? 4096 : data.nGiveupDistance;
            m_fMoveMaxDistance = data.fMoveMaxDistance;
            m_fKeepSpace = 0;
            m_uidHero = 0;
            m_dwRetryTimes = 0;
            m_bIsMoving = false;
            m_bAntoFindPath = data.bAutoFindPath;
            m_eMoveMode = data.moveMode;

            m_pathList = new List<Vector3>();
            // When the data carries a path, that same list instance is kept. It is reused on every
            // new plan, and the Clear in release empties the caller's list too.
            if (data.pathList != null)
            {
                m_pathList = data.pathList;
            }

            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            // Without the entity the constructor stops here and does not subscribe; run fills in
            // m_uidHero and m_vStartPos later, and m_fRotation stays 0.
            if (pEntity == null)
            {
                return;
            }


            m_uidHero = pEntity.GetUID();
            m_vStartPos = pEntity.GetPosition();
            m_fRotation = data.fRotation;

            // OnExecute ends this command when the event context names this entity.
            GlobalGame.Instance.EventEngine.Subscibe(this, ActionDefineConst.WDCZ_WRTMSG_CHG_POSITION, (byte)EMEntity2UI.Init, 0, "同步实体位置");
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Close;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.EntityProperty;
        }

        /// <summary>
        /// Aims an existing command at a new target and resets its counters and moving flag;
        /// m_bFirstCheck keeps its current value.
        /// </summary>
        public void restart(Vector3 ptTarget, float fAvailableRadius, int nKeepSpace)
        {
            m_ptTarget = ptTarget;
            m_ptSourceTarget = ptTarget;
            m_fAvailableRadius = fAvailableRadius;
            m_fKeepSpace = nKeepSpace;
            m_dwRetryTimes = 0;
            m_dwMoveFailTimes = 0;
            m_bIsMoving = false;

            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (pEntity == null)
            {
                return;
            }

            m_uidHero = pEntity.GetUID();
            m_vStartPos = pEntity.GetPosition();

            // Drops the position-change subscription, so after a restart only run's own checks end
            // the command.
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ActionDefineConst.WDCZ_WRTMSG_CHG_POSITION, (byte)EMEntity2UI.Init, 0);
        }

        /// <summary>
        /// Called by the queue once run returns true or finish reports true. It notifies the entity
        /// view, stops the move controller, resets state and turns the entity to m_fRotation.
        /// </summary>
        public virtual void release()
        { 
            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (pEntity != null)
            {
                GHelp.sendEntityCommand(pEntity.GetEntityViewID(), (int)ECmdType.eCmdCloseTeamMove, (int)CommandsOver.NO, "");
            }

            GlobalGame.Instance.MoveController.MoveEnd(m_uidEntity);

            m_isEnd = false;
            m_uidEntity = 0;
            m_fOverWaittingTime = 0f;
            m_pathList.Clear();
            uint dwEntityViewID = pEntity != null ? pEntity.GetEntityViewID() : 0;

            if (pEntity != null && m_fRotation > -9997f)
            {
                cmd_RotateAngle data = new cmd_RotateAngle()
                {
                    Angle = m_fRotation,
                    targetAngle = m_fRotation,
                    timeCount = 1.0f,
                };
                GHelp.sendEntityCommand(dwEntityViewID, (int)ECmdType.eCmdRotateAngle, 0, "", data);
            }

            GlobalGame.Instance.EventEngine.UnSubscibe(this, ActionDefineConst.WDCZ_WRTMSG_CHG_POSITION, (byte)EMEntity2UI.Init, 0);
        }
        bool m_isEnd = false;

        public virtual bool run()
        {
            // Time-out for an entity that never appears: for example, at 60 frames per second
            // about 120 frames without the entity end the command.
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }

            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (pEntity == null)
            {
                m_fOverWaittingTime += Time.deltaTime;

                TRACE.ErrorLn("机器人还没有创建，自动寻路失败！");
                return false;
            }

            // Covers the case where the constructor ran before the entity existed.
            if (m_uidHero == 0)
            {
                m_uidHero = pEntity.GetUID();
                m_vStartPos = pEntity.GetPosition();
            }

            Vector3 vSource = pEntity.GetPosition();

            if( m_bIsDIE == true )
            {
                m_isEnd = true;
                return false;
            }

            INavigationManager pNavigationManager = GlobalGame.Instance.NavigationManager;
            if (null == pNavigationManager)
            {
                m_isEnd = true;
                return false;
            }

            // A position at the origin is treated as invalid and counted as a retry; only the
            // first two occurrences, counts 1 and 2, are logged.
            if (Math.Abs(vSource.x) < 0.001f && Math.Abs(vSource.z) < 0.001f)
            {
                m_dwRetryTimes++;
                if (m_dwRetryTimes < 3)
                {
                    TRACE.ErrorLn("严重错误!!! HandleCommandClose坐标非法了，pos=" + vSource);
                }
            }

            if (m_dwRetryTimes > 256)
            {
                m_isEnd = true;
                return false;
            }

            if (m_dwMoveFailTimes > 256)
            {
                m_isEnd = true;
                return false;
            }


            Vector2 p1 = new Vector2(vSource.x, vSource.z);
            Vector2 p2 = new Vector2(m_ptTarget.x, m_ptTarget.z);

            // One-time check of squared distance minus squared radius. For example, radius 2 and
            // distance 1.5 give 2.25 - 4 = -1.75, which counts as arrived.
            if (m_bFirstCheck)
            {
                float fDistance = Vector2.SqrMagnitude(p2 - p1) - (m_fAvailableRadius * m_fAvailableRadius);
                if (fDistance <= MOVE_STATE_MIN_DISTANCE)
                {
                    GHelp.FireExecute(ActionDefineConst.AUTO_WALK_CLOSE_END, (byte)EMEntity2UI.Init, 0);
                    return true;
                }
                else
                {
                    m_bFirstCheck = false;
                }
            }

            // The entity is idle, either at the start or after it stopped, so plan a path from its
            // current position.
            if (!m_bIsMoving)
            {
                float dist = Vector2.SqrMagnitude(p2 - p1);
                if (dist <= MOVE_STATE_MIN_DISTANCE)
                {
                    GHelp.FireExecute(ActionDefineConst.AUTO_WALK_CLOSE_END, (byte)EMEntity2UI.Init, 0);
                    return true;
                }

                List<Vector3> pathVector3 = null;
                // A preset path takes priority over path finding and is handed out again on every
                // new plan.
                if (m_pathList != null && m_pathList.Count > 0)
                {
                    pathVector3 = m_pathList;
                }
                else
                {
                    pathVector3 = pNavigationManager.FindPath(vSource, m_ptTarget);
                }



                int pathlen = pathVector3.Count;

                // A path with fewer than two points ends the command.
                if (pathlen > 1)
                {
                    // 防止寻路体现的问题

                    m_ptTarget = pathVector3[pathlen - 1];


                    p2.x = m_ptTarget.x;
                    p2.y = m_ptTarget.z;

                    if (pathlen > m_nGiveupDistance)
                    {
                        m_isEnd = true;
                        return false;
                    }

                    byte eRun = 0;

                    // A rejected move is counted and tried again on the next run.
                    if (!GlobalGame.Instance.MoveController.MoveTarget(pEntity as ICreature, pathVector3, eRun))
                    {
                        m_dwMoveFailTimes++;
                        return false;
                    }


                    // Delays polling so the entity has time to start moving before IsSourceMoving
                    // decides whether it is still moving.
                    m_nCheckMoveStateStartTick = Api.GetTickCount() + MOVE_STATE_CHECK_INTERVAL;
                    m_bIsMoving = true;

                    GHelp.sendEntityCommand(pEntity.GetEntityViewID(), (int)ECmdType.eCmdCloseTeamMove, (int)CommandsOver.NO, "");

                    m_dwRetryTimes++;
                }
                else
                {
                    m_isEnd = true;
                    return false;
                }
            }
            else
            {//如果在移动状态 
                // Arrival while moving also sends CommandsOver.YES to the entity view before the
                // end event.
                float fDistance = Vector2.SqrMagnitude(p2 - p1);
                if (fDistance <= MOVE_STATE_MIN_DISTANCE)
                {
                    GHelp.sendEntityCommand(pEntity.GetEntityViewID(), (int)ECmdType.eCmdCloseTeamMove, (int)CommandsOver.YES, "");
                    GHelp.FireExecute(ActionDefineConst.AUTO_WALK_CLOSE_END, (byte)EMEntity2UI.Init, 0);
                    return true;
                }

                if (m_bNeedCallHorse)
                {
                    m_vStartPos.y = 0;
                    vSource.y = 0;
                    m_fHasMoveDistance = Vector3.Distance(m_vStartPos, vSource);
                }
            }

            // Once due, each call refreshes m_bIsMoving; a false result makes the next run plan
            // again from wherever the entity stopped.
            if (Api.GetTickCount() > m_nCheckMoveStateStartTick)
            {
                m_bIsMoving = IsSourceMoving(pEntity as ICreature);
                m_nCheckMoveStateStartTick += 100;
            }

            return false;
        }

        /// <summary>
        /// Returns the hero's tank position when the hero has a tank, otherwise the hero's own
        /// position, and zero when there is no hero or no tank part.
        /// </summary>
        Vector3 GetSourcePos()
        {
            IPerson pPerson = GHelp.GetHero();
            if (pPerson == null)
                return Vector3.zero;

            Vector3 vSource;
            ITank pTank = null;
            IPersonTankPart part = pPerson.GetEntityPart(EntityPart.PersonTankPart) as IPersonTankPart;
            if (part == null)
                return Vector3.zero;

            pTank = part.GetTank();
            if (pTank != null)
            {
                vSource = pTank.GetPosition();
            }
            else
            {
                vSource = pPerson.GetPosition();
            }
            return vSource;

        }

        /// <summary>
        /// Uses the hero when creature is null, and the tank's movement state when the creature has
        /// a tank.
        /// </summary>
        public bool IsSourceMoving(ICreature creature)
        {
            ICreature target = creature;
            if (target == null)
            {
                target = GHelp.GetHero();
            }
            if (target == null)
                return false;

            ITank pTank = null;
            IPersonTankPart part = target.GetEntityPart(EntityPart.PersonTankPart) as IPersonTankPart;
            if (part != null)
                pTank = part.GetTank();
            if (pTank != null)
            {
                return pTank.IsMoving();
            }
            else
            {
                return target.IsMoving();
            }
        }

        public virtual void update()
        {
        }

        /// <summary>
        /// True after a time-out, a give-up condition or a matching position-change event; the
        /// queue then releases the command.
        /// </summary>
        public bool finish()
        {
            return m_isEnd;
        }

        bool IsUseLongFind()
        {
            return false;
        }

        #region OnPause
        /// <summary>
        /// Called when CHandleCommandDictionary.BackupToList sets the command aside.
        /// </summary>
        public void OnPause()
        {
            m_bNeedCallHorse = true;
        }
        #endregion

        #region IEventExecuteSink
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, System.Object pContext)
        {
            switch (wEventID)
            {
                case ActionDefineConst.WDCZ_WRTMSG_CHG_POSITION:
                    {
                        // The context must be the entity ID as text; uint.Parse throws on anything
                        // else.
                        string strExtraInfo = pContext.ToString();
                        uint uDestID = uint.Parse(strExtraInfo);

                        if (m_uidEntity != 0 && uDestID != 0 && m_uidEntity == uDestID)
                        {
                            m_isEnd = true;
                        }  
                    }
                    break;
            }
        }

        List<Vector3> m_pathList = new List<Vector3>();

        #endregion IEventExecuteSink
    }
}
