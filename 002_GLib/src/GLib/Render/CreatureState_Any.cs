/*
 * Generic state that plays the requested animation by name on entry, with Play rather than a
 * cross-fade, and does nothing on leave or on each fixed update. With no action, no animator or no
 * CreatureStateMachine, entering only resets the timer fields.
 */
using UnityEngine;

namespace GLib.Render
{
    public class CreatureState_Any : BaseState
    {
        bool m_bForceStand = false;
        int m_LastAniTime = 0;
        private float m_sCrossFade = 0.18f;
        private bool isRobot = false;
        private long nRobotPartUID = 0;
        public override void OnEnter(string action = null, EntityStateArgs args = null)
        {
            m_bForceStand = false;
            m_LastAniTime = getTickCount();
            CreatureStateMachine machine = m_StateMachine as CreatureStateMachine;
            if (null == machine) return;
            if (string.IsNullOrEmpty(action) == false && machine.m_AnimatorCtrl != null)
            {
                machine.m_AnimatorCtrl.Play(action);
                TRACE.TraceLn("===播放动画：" + action);
            }
        }

        public override void OnLeave()
        {
        }

        public override void FixedUpdate()
        {
        }

    }
}
