/*
 * Plays the death animation on entering the Dead state, choosing how from the action code: null or
 * "0" plays it and crossfades at once, "100" resets rotation before playing, and any other code
 * plays it on layer 1. For the hero, FixedUpdate keeps the animation playing.
 */
using UnityEngine;
using GLib.Render;

namespace GLib.Render
{
    public class CreatureState_Dead : BaseState
    {
        CreatureStateMachine machine = null;
        string m_Action = null;

        public override void OnEnter(string action = null, EntityStateArgs args = null)
        {
            machine = m_StateMachine as CreatureStateMachine;
            if (null == machine)
                return;

            CreatureController controller = machine.gameObject.GetComponent<CreatureController>();
            // The death state name is set only when a CreatureController component is present, and
            // it stays set on later entries.
            if(controller != null)
                m_Action = "death";

            if (null == machine.m_AnimatorCtrl)
                return;
            // The action here is the death type string from OnEntityDead.
            if (action == null || action.Equals("0"))
            {
                machine.m_AnimatorCtrl.Play(m_Action);
                machine.m_AnimatorCtrl.CrossFade(m_Action, 0.0f, -1, 0.0f);
            }
            else
            {
                if (action.Equals("100"))
                {
                    PlayCamera();
                }
                else
                {
                    machine.m_AnimatorCtrl.Play(m_Action, 1, -1.0f);
                }
            }
        }

        void PlayCamera()
        {
            CreatureStateMachine hsm = (m_StateMachine as CreatureStateMachine);
            if (null != hsm)
            {
                // Rotation is reset to identity before the death animation plays.
                hsm.transform.rotation = Quaternion.identity;
                hsm.m_AnimatorCtrl.Play(m_Action);
            }
        }

        public override void OnLeave()
        {
        }

        /// <summary>
        /// Hero only. Each tick that neither layer 0 nor layer 1 is in the death state, death is
        /// replayed on layer 1.
        /// </summary>
        public override void FixedUpdate()
        {
            if (null == machine)
                return;
            if (null != machine.m_AnimatorCtrl)
            {
                if (m_Action != null && m_Action.Length > 0)
                {
                    if (machine.isActiveAndEnabled && machine.isHero)
                    {
                        if (!IsName(m_Action,machine.m_AnimatorCtrl) && !machine.m_AnimatorCtrl.GetCurrentAnimatorStateInfo(1).IsName(m_Action))
                        {
                            machine.m_AnimatorCtrl.Play(m_Action, 1, -1.0f);

                        }
                    }
                }
            }
        }
    }
}
