/*
 * Carries out one skill use for a command runner that calls run repeatedly. Each call first checks
 * a 20-second timeout, measured by adding Time.deltaTime on waiting ticks. Until a skill has been
 * issued, run looks up the attacker by its converted guid, waits for the entity factory to finish
 * creating its view, then gets or creates the skill part and calls UseSkillByService. After that,
 * it waits for a success result and for the skill part to report normal state. run returns true
 * only at that point, and finish() reports true only after a timeout.
 */
using UnityEngine;
using System.Collections.Generic;
using game.scene;

namespace GLib.Common
{
    public class HandleCommandAttack : IHandleCommand
    {
        private string m_attackGuid;
        private string m_targetGuid;
        private float m_angle;
        private uint m_skillID;
        /// <summary>
        /// Seconds spent waiting so far, compared with m_fOverTime (20 seconds); it only grows on
        /// ticks where run is still waiting.
        /// </summary>
        private float m_fOverWaittingTime = 0.0f;
        private bool m_isEnd = false;
        private float m_fOverTime = 20;

        /// <summary>
        /// NoUse means no skill has been issued yet; while the result stays NoUse, run looks the
        /// attacker up again and issues the skill again.
        /// </summary>
        private SkillResult m_result = SkillResult.SkillResult_NoUse;
        private IEntity m_attackEntity = null;
        private ISkillPart m_curSkillPart = null;

        public HandleCommandAttack(SHandleCommand_UseSkill data)
        {
            m_attackGuid = data.AttackGuid;
            m_targetGuid = data.TargetGuid;
            m_angle = data.Angle;
            m_skillID = data.SkillID;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Attack;
        }

        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        /// <summary>
        /// Breaks any skill still in progress through its part, then clears the entity and timing
        /// state so the object starts from a clean slate.
        /// </summary>
        public void release()
        {
            m_attackGuid = "";
            m_isEnd = false;
            m_fOverWaittingTime = 0.0f;

            if (m_curSkillPart != null)
            {
                m_curSkillPart.breakSkill(true);
                m_curSkillPart = null;
            }
            m_attackEntity = null;
        }

        public bool run()
        {
            // At 60 frames per second, deltaTime is about 0.0167, so the timeout is reached after
            // roughly 1200 waiting ticks.
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }

            if (m_attackEntity == null || m_result == SkillResult.SkillResult_NoUse)
            {
                List<IEntity> entities = new List<IEntity>();
                GlobalGame.Instance.EntityClient.GetEntityWorld().GetAllTankEntity(ref entities);

                // The string guid is converted with Api.GuidCInt before the entity lookup.
                m_attackEntity = GlobalGame.Instance.EntityClient.Get(Api.GuidCInt(m_attackGuid));
                if (m_attackEntity != null)
                {
                    bool created = GHelp.GetEntityFactory().EntityCreateIsFinish(m_attackEntity.GetEntityViewID());
                    if (created == true)
                    {
                        ICreature pCreature = m_attackEntity as ICreature;
                        if (pCreature != null)
                        {
                            // Because m_skillID is unsigned, this check only catches 0.
                            if (m_skillID <= 0)
                            {
                                TRACE.ErrorLn("Create Attack error skilldID <=0");
                                return false;
                            }
                            m_curSkillPart = pCreature.GetOrCreateSkillPart(m_skillID) as ISkillPart;
                            Skill_UseSkill command = new Skill_UseSkill();
                            command.AttackGuid = m_attackGuid;
                            command.TargetGuid = m_targetGuid;
                            command.Angle = m_angle;
                            command.SkillId = (int)m_skillID;
                            // A result other than NoUse or Success sends later calls to the else
                            // branch, which only adds waiting time until the timeout.
                            m_result = m_curSkillPart.UseSkillByService(command);
                        }

                        // The tick that issues the skill returns false, so completion is first
                        // checked on the next call.
                        return false;
                    }
                    else
                    {
                        m_fOverWaittingTime += Time.deltaTime;
                    }
                }
                else
                {
                    m_fOverWaittingTime += Time.deltaTime;
                }
            }
            else
            {
                if (m_result == SkillResult.SkillResult_Success)
                {
                    // Success alone is not enough to finish; the skill part must also be back in
                    // its normal state.
                    if (m_curSkillPart.isNormalState())
                    {
                        return true;
                    }
                }
                m_fOverWaittingTime += Time.deltaTime;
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

        public void OnPause()
        {

        }
    }

}
