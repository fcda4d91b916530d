/*
 * Drives a creature's animation through one handler object per EntityState. ChangeState leaves the
 * current handler, fetches or creates the new one through CheckState, sets the animator speed and
 * crossfade, and then enters it; Update ticks that handler each frame. PlayAnim picks a state from
 * an animation name. Create must run after owner is set, because it reads owner.property and
 * subscribes to mount changes; OnDestroy recycles the handlers and unsubscribes. Mount events set
 * the tank flags and move the creature to Stand, Run or Tank.
 */
using GLib.Common;
using UnityEngine;
using System.Collections.Generic;

namespace GLib.Render
{
    public sealed class CreatureStateMachine : BaseStateMachine
    {
        [HideInInspector]
        public CharacterController controller;
        public Animator m_AnimatorCtrl;
        [System.NonSerialized]
        public EntityState m_curState;
        [System.NonSerialized]
        public float m_curAniSpeed = 1.0f;
        [System.NonSerialized]
        public bool m_bCanNotBreak = false;
        [System.NonSerialized]
        public float m_DelayTime = 0.0f;
        [System.NonSerialized]
        public bool m_FightMode = false;
        [System.NonSerialized]
        public bool m_IsHeroRotate = true;

        [System.NonSerialized]
        public Creature owner;

        [System.NonSerialized]
		public bool m_bIsTank = false;

        [System.NonSerialized]
        public bool m_bIsOnTank = false;
        [System.NonSerialized]
        public bool m_isPlayFinish = false;

        [System.NonSerialized]
        public string ActionJump = "";
        [System.NonSerialized]
        public string curAction = "";

        [System.NonSerialized]
        public string mountAction = null;
        [System.NonSerialized]
        public string mountAction2 = null;

        public bool isHeroRotate
        {
            get { return m_IsHeroRotate; }
            set { m_IsHeroRotate = value; }
        }

        private void Awake()
        {
            // Caches the CharacterController and resets the state before Create or Init run.
            controller = GetComponent<CharacterController>();
            m_curState = EntityState.Stand;
            m_isMoving = false;
            curAction = "";

        }

        /// <summary>
        /// Needs owner set first; the listener added here is removed in OnDestroy.
        /// </summary>
        public void Create()
        {
            creature = transform;
            creaturePropety = owner.property;
            owner.mountCtrl.OnMountStateChanged.AddListener(OnMountStateChanged);
        }

        /// <summary>
        /// Takes the animator from owner. It re-enters the stored state only when a handler already
        /// exists and the state is not Stand.
        /// </summary>
        public void Init()
        {
            m_AnimatorCtrl = owner.animCtrl;
            if (null != m_CurStateHandler)
            {
                if (m_curState != EntityState.Stand)
                {
                    m_CurStateHandler = CheckState(m_curState);
                    m_CurStateHandler.OnEnter();
                }
            }
        }

        /// <summary>
        /// Does the same handler recycling as Restore and also drops the mount listener.
        /// </summary>
        void OnDestroy()
        {
            m_CurStateHandler = null;
            foreach (var kv in m_stateHandlers)
            {
                EntityStateCreator.Recycle(kv.Value);
            }
            m_stateHandlers.Clear();
            owner.mountCtrl.OnMountStateChanged.RemoveListener(OnMountStateChanged);
        }
        public void OnRecycle()
        {
            // A FakeHero regains control when recycled, before the state is reset.
            if(owner.creatureType == EMEntityType.FakeHero)
            {
                canControl = true;
            }

            Restore();
        }

        public override void OnInit(EntityView entityView)
        {

        }

        public override void Restore()
        {
            base.Restore();
            m_curState = EntityState.Stand;
            m_isMoving = false;
            m_isPlayFinish = false;
            curAction = "";
        }

        /// <summary>
        /// Setting Stand first stops ChangeState's same-state early return from skipping the stored
        /// state. If the stored state is Stand itself, ChangeState returns at once and nothing is
        /// entered.
        /// </summary>
        public void ChangeStateByInitAnimator()
        {
            EntityState state = m_curState;
            m_curState = EntityState.Stand;
            ChangeState(state);
        }

        /// <summary>
        /// Returns false when m_bCanNotBreak is false. Otherwise it asks the Fight handler, if one
        /// was ever created, and returns true if none exists.
        /// </summary>
        public bool CanBreak()
        {
            if (!m_bCanNotBreak)
                return false;
            BaseState m_FightHandler;
            m_stateHandlers.TryGetValue(EntityState.Fight, out m_FightHandler);
            CreatureState_Fight curState = m_FightHandler as CreatureState_Fight;
            if (null != curState)
                return curState.CanBreak();
            return true;
        }

        public override void ChangeState(EntityState state, string action = null, EntityStateArgs args = null)
        {
            // A repeated state is ignored, except Any, so back-to-back "Any" animations each
            // restart.
            if (m_curState == state && m_curState != EntityState.Any)
                return;
            // Stand and Run switch with no crossfade; every other state uses 0.18.
            float cf = 0.18f;
            if (state == EntityState.Stand || state == EntityState.Run)
            {
                cf = 0;
            }
            //上个状态处理
            if (null != m_CurStateHandler && m_curState != state)
            {
                m_CurStateHandler.OnLeave();
                m_CurStateHandler = null;
            }

            //切换状态
            m_curState = state;
            m_CurStateHandler = CheckState(state);

            // Only Run uses m_curAniSpeed; every other state resets the animator to normal speed.
            if (state == EntityState.Run && null != m_AnimatorCtrl)
                m_AnimatorCtrl.speed = m_curAniSpeed;
            else if (null != m_AnimatorCtrl)
                m_AnimatorCtrl.speed = 1.0f;

            if (null != m_CurStateHandler)
            {
                // The crossfade is set before OnEnter so the handler can read it there.
                m_CurStateHandler.m_Crossfade = cf;
                m_CurStateHandler.OnEnter(action, args);
            }

            // Becomes null when the caller gives no action; BreakAttackAnim compares against it.
            curAction = action;
        }

        /// <summary>
        /// The handler's FixedUpdate is called from Update, so it runs once per rendered frame, not
        /// on physics steps.
        /// </summary>
        void Update()
        {
            if (null != m_CurStateHandler)
            {
                m_CurStateHandler.Update();
            }
            if (null != m_CurStateHandler)
            {
                m_CurStateHandler.FixedUpdate();
            }
        }

        public bool GetMode()
        {
            return m_FightMode;
        }
        public override EntityState GetState()
        {
           return m_curState;
        }

        /// <summary>
        /// The checks run in order and are case-sensitive. For example, "skill_beaten" goes to Hurt
        /// because the "beaten" suffix is checked before "skill". A name that matches nothing goes
        /// to Run and is dropped, and only Fight receives args.
        /// </summary>
        public override void PlayAnim(string name, EntityStateArgs args = null)
        {
            // Cleared here; the Fight handler sets it again in OnLeave.
            m_isPlayFinish = false;
            if (name.StartsWith("Any"))
            {
                ChangeState(EntityState.Any, name);
            }
            else if (name.EndsWith("beaten"))
            {
                ChangeState(EntityState.Hurt, name);
            }
            else if (name.Contains("attack") || name.Contains("skill"))
            {
                ChangeState(EntityState.Fight, name, args);
            }
            else if (name.EndsWith("stand"))
            {
                ChangeState(EntityState.Stand, name);
            }
            else
            {
                ChangeState(EntityState.Run);
            }
        }

        public override void BreakAttackAnim(float crossFaceTime = 0.1f, string action = "")
        {
            // A named break is ignored when a different action is playing. An empty name on either
            // side always passes.
            if (!string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(curAction) && !curAction.Equals(action))
                return;
            if (m_curState == EntityState.Dead)
                return;
            // Dead is never interrupted, and Stand, Run and None are left as they are.
            if (m_curState != EntityState.Stand && m_curState != EntityState.Run && m_curState != EntityState.None)
            {
                ChangeState(EntityState.Stand);
            }
        }

        public float MachineTime()
        {
            // Needs a current handler. Example: a length of 1.0 at timeScale 0.5 gives (1.0 +
            // 0.75) / 0.5 = 3.5. A timeScale of 0 gives infinity.
            float perTime = (m_CurStateHandler.g_MachineLength + 0.75f) / Time.timeScale;
            return perTime;
        }

        private void OnMountStateChanged(MountCtrl.MountState mountState, Creature other,string action)
        {
            if(mountState == MountCtrl.MountState.Mount)
            {
                m_bIsTank = true;

                // A puppet rider re-runs Init to take its animator and re-enter its state.
                if (owner.isPuppet)
                {
                    Init();
                }
            }
            else if(mountState == MountCtrl.MountState.UnMount)
            {
                ChangeState(EntityState.Stand);
            }
            else
            {
                if( mountState == MountCtrl.MountState.OnMounted )
                {
                    m_bIsOnTank = true;
                    // Yields Tank or None for the rider.
                    EntityState nEntityState = GetMountState(other, owner);
                    ChangeState(nEntityState, action);                
                }
                else
                {
                    m_bIsOnTank = false;
                    // A puppet mount switches to Run only while its path still has points;
                    // otherwise the state is left unchanged.
                    if (other.isPuppet)
                    {
                        List<Vector3> vec = other.controller.GetPathInfoList();
                        if(vec.Count > 0)
                        {
                            ChangeState(EntityState.Run);
                        }
                        
                    }
                    else
                    {
                        ChangeState(EntityState.Stand);
                    }
                }
            }
        }

        private EntityState GetMountState(Creature mount, Creature ext)
        {
            EntityState nEntityState = EntityState.None;
            // Tank applies only when the mount is a tank and has a controller; otherwise the
            // result is None.
            if (mount.IsTank && mount.controller != null)
            {
                nEntityState = EntityState.Tank;
            }
            return nEntityState;
        }

        public bool IsPlayFinish()
        {
            return m_isPlayFinish;
        }
    }
}
