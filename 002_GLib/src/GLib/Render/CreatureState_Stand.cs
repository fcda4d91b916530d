/*
 * Standing state: on entry it clears isMoving, cross-fades to stand at once and reads optional
 * robot values from the state args. At least 300 ticks later, once per entry, FixedUpdate checks
 * whether the animator actually reached stand and cross-fades to it again if not. OnEnter resets
 * m_bForceStand and m_LastAniTime, so the check is armed again each time the state is entered.
 */
using UnityEngine;

namespace GLib.Render
{
    public class CreatureState_Stand : BaseState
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
            if (null != machine.m_AnimatorCtrl)
            {
                machine.m_AnimatorCtrl.SetBool("isMoving", false);
                machine.m_AnimatorCtrl.CrossFade("stand", 0);
            }
            if (args != null)
            {
                // A missing key leaves the field unchanged. The stored values must be exactly bool
                // and long, because unboxing to another type throws.
                args.Get<bool>("IsRobot", ref isRobot);
                args.Get<long>("RobotPartUID", ref nRobotPartUID);
            }
        }

        public override void OnLeave()
        {
        }

        public override void FixedUpdate()
        {
            if (m_bForceStand == false)
            {
                int curTime = getTickCount();
                // Example: entered at tick 1000, so the check first passes at 1300 or later.
                if (curTime - m_LastAniTime >= 300)
                {
                    // The flag is set before the machine lookup, so the check runs at most once
                    // per entry even when no machine is found.
                    m_bForceStand = true;
                    CreatureStateMachine machine = m_StateMachine as CreatureStateMachine;
                    if (null == machine) return;
                    if (null != machine.m_AnimatorCtrl)
                    {
                        if (!IsName("stand", machine.m_AnimatorCtrl))
                        {
                            // Animator.CrossFade with a 0.18 normalized transition, on layer 0,
                            // starting at normalized time 0.
                            machine.m_AnimatorCtrl.CrossFade("stand", m_sCrossFade, 0, 0f);
                        }
                    }
                }
            }
        }

    }
}
