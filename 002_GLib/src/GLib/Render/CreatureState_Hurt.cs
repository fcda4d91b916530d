/*
 * Plays the hurt animation named by the action on entry, and skips playback when the machine,
 * animator or controller is missing. The entry tick is recorded, and OnLeave clears it.
 */
using UnityEngine;
using GLib.Render;

namespace GLib.Render
{
    public class CreatureState_Hurt : BaseState
    {
        int m_LastTime = 0;

        public override void OnEnter(string action = null, EntityStateArgs args = null)
        {
            // Recorded before the null checks, so it is set even when nothing plays.
            m_LastTime = getTickCount();
            CreatureStateMachine machine = m_StateMachine as CreatureStateMachine;
            if (null == machine || machine.m_AnimatorCtrl == null || machine.m_AnimatorCtrl.runtimeAnimatorController == null)
                return;
  
            // The action restarts if layer 0 is already in that state;
            // otherwise it is played from the start.
            if (IsName(action, machine.m_AnimatorCtrl))
            {
                machine.m_AnimatorCtrl.Play(action); 
            }
            else
            {
                machine.m_AnimatorCtrl.Play(action, 0, 0f);
            }
        }

        public override void OnLeave()
        {
            m_LastTime = 0;
        }

        public override void FixedUpdate()
        {
        }
    }
}
