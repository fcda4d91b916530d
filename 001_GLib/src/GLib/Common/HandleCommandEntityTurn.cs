/*
 * Queued command that turns an entity by an angle over m_timeCount steps, sending one
 * eCmdRotateAngle per run call. The first call only records the current forward vector. Each later
 * call, once the view exists, adds 1/m_timeCount to timecount and sends the per-step angle,
 * finishing when timecount passes 1. In absolute mode the turn is the shortest signed difference
 * between m_angle and the heading recorded on the first call.
 */
using UnityEngine;

namespace GLib.Common
{

    public class HandleCommandEntityTurn : IHandleCommand
    {
        private uint m_uidEntity;

        /// <summary>
        /// Passed through unchanged as targetAngle in every step.
        /// </summary>
        float targetangle = 0f;
        /// <summary>
        /// Forward vector captured on the first call; zero means not yet captured.
        /// </summary>
        Vector3 sourceAngle;
        private float m_angle;
        private float m_timeCount;
        private bool m_isAbsolute;
        private float m_fOverWaittingTime;
        private bool m_isEnd = false;
        private float m_fOverTime = 2f; //秒
        /// <summary>
        /// Progress fraction. With m_timeCount 4 it goes 0.25, 0.5, 0.75, 1.0, 1.25, so five
        /// commands are sent before run returns true.
        /// </summary>
        float timecount = 0f;
        public HandleCommandEntityTurn(SHandleCommand_RotateAngle data)
        {
            m_uidEntity = data.EntityUID;
            m_angle = data.Angle;
            m_timeCount = data.timeCount;
            m_isAbsolute = data.IsAbsolute;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Turn;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_uidEntity = 0;
            targetangle = 0f;
            sourceAngle = Vector3.zero;
            timecount = 0f;
            m_angle = 0f;
            m_timeCount = 0f;
            m_isAbsolute = false;
            m_isEnd = false;
            m_fOverWaittingTime = 0f;
        }

        public bool run()
        {
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }

            IEntity entity = GlobalGame.Instance.EntityClient.Get(m_uidEntity);
            if (entity == null)
            {
                m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                return false;
            }

            uint uidEntity = entity.GetEntityViewID();
            Vector3 temp = GlobalGame.Instance.EntityFactory.GetForward(uidEntity);
            // The capture call sends nothing; rotation commands start on the next call.
            if (sourceAngle == Vector3.zero)
            {
                sourceAngle = temp;
                targetangle = m_angle;
                timecount = 0f;
            }
            else
            {
                bool isFinish = GHelp.GetEntityFactory().EntityCreateIsFinish(uidEntity);
                if (isFinish)
                {
                    // With m_timeCount 0 this float division gives infinity, so the first step
                    // sends the full angle and finishes.
                    timecount += (1f / (m_timeCount * 1f));

                    float angle;
                    if (m_isAbsolute)
                    {
                        var xx = Mathf.Abs(sourceAngle.x) < 0.01f ? 0 : sourceAngle.x;
                        var zz = Mathf.Abs(sourceAngle.z) < 0.01f ? 0 : sourceAngle.z;
                        // Heading in degrees from the XZ forward vector, normalised below to [0,
                        // 360).
                        float f = Mathf.Atan2(xx, zz) * Mathf.Rad2Deg;
                        f = f % 360;
                        if (f < 0)
                        {
                            f = f + 360;
                        }

                        // Wrapped to the shortest turn. Example: heading 350 and m_angle 10 give
                        // -340, which becomes +20.
                        angle = m_angle - f;
                        if (angle > 180)
                        {
                            angle = angle - 360;
                        }
                        else if (angle < -180)
                        {
                            angle = angle + 360;
                        }
                    }
                    else
                    {
                        angle = m_angle;
                    }

                    cmd_RotateAngle data = new cmd_RotateAngle()
                    {
                        Angle = m_timeCount == 0f ? angle : angle / (1f*m_timeCount),
                        targetAngle = targetangle,
                        timeCount = timecount,
                    };
                    GHelp.sendEntityCommand(uidEntity, (int)ECmdType.eCmdRotateAngle, 0, "", data);
                    if (timecount > 1f)
                    {
                        return true;
                    }
                }
                else
                {
                    m_fOverWaittingTime += UnityEngine.Time.deltaTime;
                }

            }

            return false;
        }

        public bool finish()
        {
            return m_isEnd;
        }

        public void update()
        {
        }
        #region OnPause
        public void OnPause()
        {
        }
        #endregion
    }
}
