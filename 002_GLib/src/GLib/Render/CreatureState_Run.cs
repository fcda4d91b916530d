/*
 * Running state: on entry it cross-fades to run and sets the isMoving flag. Each fixed update sets
 * isMoving again whenever IsName reports the animator is not on run, so the animator can return to
 * running after an interruption. Without a CreatureStateMachine or an animator it does nothing.
 */
using UnityEngine;

namespace GLib.Render
{
    public class CreatureState_Run : BaseState
    {
        CreatureStateMachine machine = null;
        public override void OnEnter(string action = null, EntityStateArgs args = null)
        {
            machine = m_StateMachine as CreatureStateMachine;

            if (null == machine) return;
            if (null != machine.m_AnimatorCtrl)
            {
                machine.m_AnimatorCtrl.CrossFade("run", 0);
                machine.m_AnimatorCtrl.SetBool("isMoving", true);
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
                if (!IsName("run", machine.m_AnimatorCtrl))
                {
                    if (null != machine.m_AnimatorCtrl)
                    {
                        machine.m_AnimatorCtrl.SetBool("isMoving", true);
                    }
                }
            }
        }

    }
}
