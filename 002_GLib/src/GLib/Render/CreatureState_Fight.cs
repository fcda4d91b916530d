/*
 * Plays the attack or skill animation named by the action on entry and reads IsRobot, RobotPartUID
 * and AllowBreaskTime from args. While the state is active, it refreshes a millisecond tick stamp
 * on each tick. CanBreak compares that stamp with the allowed-break value, and OnLeave marks play
 * finished for the machine.
 */
using UnityEngine;
using GLib.Render;

namespace GLib.Render
{
    public class CreatureState_Fight : BaseState
    {
        int m_LastAniTime = 0;
        float m_fHideTime;

        CreatureStateMachine machine = null;

        bool isRobot = false;
        long nRobotPartUID = 0;

        string actionName = "";

        public override void OnEnter(string action = null, EntityStateArgs args = null)
        {
            // Only the break time is reset; the robot fields keep values from an earlier entry
            // when args is null.
            m_fHideTime = 0;
            m_LastAniTime = getTickCount();
            machine = m_StateMachine as CreatureStateMachine;
            if (null != machine.m_AnimatorCtrl)
            {
                actionName = action;
                machine.m_AnimatorCtrl.CrossFade(action, 0.0f, -1, 0.0f);
                machine.m_AnimatorCtrl.Play(action);
            }

            if (args != null)
            {
                args.Get<bool>("IsRobot", ref isRobot);
                args.Get<long>("RobotPartUID", ref nRobotPartUID);
                args.Get<float>("AllowBreaskTime", ref m_fHideTime);
            }
        }

        public override void OnLeave()
        {
            // After leaving, the stamp is 0, so with a break time of 0, CanBreak gives 0 > 0,
            // which is false.
            m_LastAniTime = 0;
            if (null != machine.m_AnimatorCtrl)
            {
                // The finish flag is set only when an animator exists; IsPlayFinish reads it.
                machine.m_isPlayFinish = true;
            }
        }

        public override void FixedUpdate()
        {
            if (null == machine)
                return;
            if (null == m_StateMachine)
                return;
            if (null != machine.m_AnimatorCtrl)
            {
                m_LastAniTime = getTickCount();
            }
        }

        public bool CanBreak()
        {
            CreatureStateMachine m = m_StateMachine as CreatureStateMachine;
            if (null == m || null == m.m_AnimatorCtrl)
            {
                return true;
            }
            // Example: a stamp of 5000 against a break time of 0 returns true.
            if (m_LastAniTime > m_fHideTime)
            {
                return true;
            }

            return false;
        }
    }
}
