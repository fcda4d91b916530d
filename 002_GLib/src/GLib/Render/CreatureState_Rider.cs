/*
 * Riding state. On entry it plays the ride animation; for a carrier that is not on a tank it also
 * pushes the Rider state to every child creature state machine, such as creatures parented under
 * it. Each fixed update cross-fades back to the stored action whenever the animator has left it,
 * and off a tank it plays standby periodically.
 */
using UnityEngine;

namespace GLib.Render
{
    public class CreatureState_Rider : BaseState
    {
        CreatureStateMachine machine = null;
        string m_Action = null;
        int m_LastAniTime = 0;

        public override void OnEnter(string action = null, EntityStateArgs args = null)
        {
            m_LastAniTime = getTickCount();
            m_Action = action;
            machine = m_StateMachine as CreatureStateMachine;
            if (null == machine || !machine.isActiveAndEnabled) return;

            if (machine.m_bIsOnTank == true)	//骑在战车上的动作相同，不再播放其他的
            {
                if (machine.m_AnimatorCtrl)
                {
                    if (string.IsNullOrEmpty(action))
                    {
                        // On a tank with no action, horse022 is the default; it is also stored in
                        // m_Action so FixedUpdate keeps enforcing it.
                        machine.m_AnimatorCtrl.CrossFade("horse022", 0);
                        m_Action = "horse022";
                    }
                    else
                        machine.m_AnimatorCtrl.CrossFade(action, 0);
                }
            }
            else
            {
                if (machine.m_AnimatorCtrl)
                {
                    // Off a tank it goes to stand and clears isMoving; any given action then
                    // overrides stand in the same call.
                    machine.m_AnimatorCtrl.CrossFade("stand", 0);
                    if (null != machine.m_AnimatorCtrl)
                    {
                        machine.m_AnimatorCtrl.SetBool("isMoving", false);
                    }
                    if (action != null)
                    {
                        machine.m_AnimatorCtrl.CrossFade(action, 0);
                    }
                }

                //通知骑乘者状态机状态变化
                CreatureStateMachine[] riderMachines = machine.GetComponentsInChildren<CreatureStateMachine>();
                foreach (CreatureStateMachine riderMachine in riderMachines)
                {
                    if (riderMachine.gameObject == machine.gameObject) //跳过自己
                        continue;

                    if (riderMachine.GetState() != Common.EntityState.Rider) //通知骑着的人RIDE状态
                    {
                        riderMachine.ChangeState(Common.EntityState.Rider, action, args);
                    }
                }
            }
        }

        public override void OnLeave()
        {
        }

        public override void FixedUpdate()
        {
            if (null == machine) return;
            if (null != machine.m_AnimatorCtrl)
            {
                int curTime = getTickCount();

                // Threshold example: at timeScale 1 it is 20000 ticks, at 0.5 it is 40000, at 2 it
                // is 10000. At timeScale 0 the float division gives infinity and the branch never
                // fires. The timer is reset on a tank as well.
                if (curTime - m_LastAniTime >= 20000f / Time.timeScale)
                {
                    if (machine.m_bIsOnTank == false)
                    {
                        machine.m_AnimatorCtrl.CrossFade("standby", 0);
                    }
                    m_LastAniTime = curTime;
                }

                if (m_Action != null && m_Action.Length > 0 && machine.isActiveAndEnabled)
                {
                    // When IsName reports the animator is not on m_Action, cross-fade back to it,
                    // so the ride pose returns after any other animation.
                    if (!IsName(m_Action, machine.m_AnimatorCtrl))
                    {
                        machine.m_AnimatorCtrl.CrossFade(m_Action, 0);
                        machine.m_AnimatorCtrl.CrossFade(m_Action, 0);
                    }
                }
            }
        }
    }
}
