/*
 * Puts the creature into its trap state while a flag is set, calling ChangeState each frame from
 * Update. A collision with any object carrying a Creature raises the flag when the trigger mode is
 * Collision, and it also fires a trap-enter event with that creature's entity ID. Collision exit
 * lowers the flag. OnExecute sets or clears the flag from play and stop trap-animation events.
 */
using System;
using GLib.Common;
using GLib.Render;
using UnityEngine;

namespace GLib.Render {
    public class TrapCreature : Creature, IEventExecuteSink {
        public TriggerMode m_TriggerMode;
        public float m_PlayAnimatTime = 0;
        private bool m_IsPlayAnimat = false;
        public TrapType m_TrapType;
        private Animator m_Animation;

        void Awake() {
        }

        // Use this for initialization
        void Start() {
            Register();
        }

        // Update is called once per frame
        void Update() {
            if (m_IsPlayAnimat) {
                // ChangeState to State_Trap is called again on every frame the flag stays on.
                PlayAnimation();
            }
        }

        void OnCollisionEnter(Collision collision) {
            // Collisions are handled only in TriggerOperationCollision mode. Objects that do not
            // carry a Creature are ignored.
            if (m_TriggerMode == TriggerMode.Collision) {
                if (collision != null) {
                    Creature creature = collision.gameObject.GetComponent<Creature>();
                    if (creature != null) {
                        TriggerOperationEnter(creature.stateMachine.entityID);
                        m_IsPlayAnimat = true;
                    }
                }
            }
        }

        void OnCollisionExit(Collision collision) {
            // Any collision exit clears the flag, whatever the trigger mode or the object leaving.
            m_IsPlayAnimat = false;
        }

        void OnDisable() {
        }

        void OnDestroy() {
            Release();
        }


        /// <summary>
        /// 事件的注册
        /// </summary>
        public void Register() {
        }

        /// <summary>
        /// 事件的释放
        /// </summary>
        private void Release() {
        }

        public void OnExecute(UInt16 wEventID, Byte bSrcType, UInt32 dwSrcID, System.Object pContext) {
            switch (wEventID) {
                // The play and stop render events only flip the flag, and Update acts on it.
                case (UInt16) eEventRender.Eevent_Render_PLAY_TRAP_ANIMATION:
                    m_IsPlayAnimat = true;
                    break;

                case (UInt16) eEventRender.Eevent_Render_STOP_TRAP_ANIMATION:
                    m_IsPlayAnimat = false;
                    break;
            }
        }

        private void TriggerOperationEnter(uint entityID) {
            // The entity ID is the event context, sent with the game logic module as source and
            // source ID 0.
            GlobalGame.Instance.EventEngine.FireExecute((UInt16) eEventRender.eEvent_Render_TrapTrigger_Enter, (byte) eEventSrcType.eEST_GameLogicModule, 0, entityID);
        }

        private void PlayAnimation() {
            stateMachine.ChangeState(EntityState.State_Trap, null);
        }
    }
}
