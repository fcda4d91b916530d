/*
 * Defines the base pieces of the creature state machine. BaseState is a handler with enter, leave
 * and tick hooks, bound to its machine by OnInit. BaseStateMachine keeps one cached handler per
 * EntityState, created on demand through EntityStateCreator and given back to it in Restore. It
 * also holds the movement, gravity and visibility fields, and its state and animation methods are
 * empty virtuals for subclasses to override.
 */
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;
using System;
namespace GLib.Render
{
    /// <summary>
    /// 生物状态机
    /// </summary>
    public class BaseState
    {
        public virtual void OnEnter(string action = null, EntityStateArgs args = null)
        {

        }

        public virtual void OnLeave()
        {

        }

        public virtual void FixedUpdate()
        {

        }

        public virtual void Update()
        {

        }

        /// <summary>
        /// Binds the handler to its machine and sets the crossfade back to 0.18.
        /// </summary>
        public virtual void OnInit(BaseStateMachine machine)
        {
            m_StateMachine = machine;
            m_Crossfade = 0.18f;
        }

        public virtual void OnRecycle()
        {
            // Clears the back-reference, so a recycled handler must be given OnInit again before
            // use.
            m_StateMachine = null;
        }

        protected int getTickCount()
        {
            // Milliseconds since startup, cut to int. Example: 12.3456 s gives 12345.
            return (int)(Time.realtimeSinceStartup * 1000);
        }

        public void setStateTime(float clipLength)
        {
            // Stores the length that the machine's MachineTime reads.
            g_MachineLength = clipLength;
        }

        public bool IsName(string action, Animator animator)
        {
            // Checks animator layer 0 only.
            return animator.GetCurrentAnimatorStateInfo(0).IsName(action);
        }

        /// <summary>
        /// ChangeState overwrites this before each OnEnter.
        /// </summary>
        public float m_Crossfade = 0.18f;
        protected BaseStateMachine m_StateMachine = null;

        public float g_MachineLength = 1.0f;
    }

    public abstract class BaseStateMachine:MonoBehaviour
    {
        protected BaseState m_CurStateHandler = null;

        [System.NonSerialized]
        public float upGravity;
        [System.NonSerialized]
        public float downGravity;
        [System.NonSerialized]
        public float currentGravity;
        [System.NonSerialized]
        public float maxForwardSpeed;
        [System.NonSerialized]
        public float maxBackwardSpeed;
        [System.NonSerialized]
        public float maxSidewaySpeed;
        [System.NonSerialized]
        public float basicBackwardSpeed;
        [System.NonSerialized]
        public float basicForwardSpeed;
        [System.NonSerialized]
        public float basicSidewaysSpeed;
        [System.NonSerialized]
        public float jumpBaseHeight = 5.0f;
        [System.NonSerialized]
        public bool canControl = true;
        [System.NonSerialized]
        public bool m_isMoving = false;
        [System.NonSerialized]
        public bool bNotMove = false;
        [System.NonSerialized]
        public Transform creature;
        [System.NonSerialized]
        public Transform wound;
        [System.NonSerialized]
        public uint entityID = 0;
        [System.NonSerialized]
        public CreatureProperty creaturePropety;
        protected EntityView entity;
        public EntityView Entity
        {
            set { entity=value; }
            get { return entity; }
        }

        protected Dictionary<EntityState, BaseState> m_stateHandlers = new Dictionary<EntityState, BaseState>();
        /// <summary>
        /// Creates a handler lazily and caches it, so each state keeps one handler per machine
        /// until Restore. A null result from CreateState is stored, and the next call tries to
        /// create it again.
        /// </summary>
        protected BaseState CheckState(EntityState state)
        {
            BaseState m_StateHandler = null;
            m_stateHandlers.TryGetValue(state, out m_StateHandler);
            if (null == m_StateHandler)
            {
                m_StateHandler = EntityStateCreator.CreateState(state, this);
                m_stateHandlers[state] = m_StateHandler;
            }
            return m_StateHandler;
        }

        public virtual void Restore()
        {
            // The current handler is dropped before recycling, so no reference to a recycled
            // handler is left.
            m_CurStateHandler = null;
            foreach (var kv in m_stateHandlers)
            {
                EntityStateCreator.Recycle(kv.Value);
            }
            m_stateHandlers.Clear();
        }
        public BaseState GetCurStateMS() { return m_CurStateHandler; }

        protected bool m_OnViewVisible = true;
        protected bool m_MaskVisible = true;
        protected bool m_bVisible = true;
        public bool isHero = false;

        public virtual void OnInit(EntityView entityView)
        {
        }

        public virtual void ChangeState(EntityState state, string action = null, EntityStateArgs args = null)
        {

        }

        public virtual EntityState GetState()
        {
            return EntityState.Stand;
        }
        public virtual void PlayAnim(string name,EntityStateArgs args = null)
        {

        }
        public virtual void BreakAttackAnim(float crossFaceTime = 0.1f, string action = "")
        {

        }
        public virtual void OnEntityDead(int type)
        {
            // The death type goes to the Dead handler as its action string, where "0" and "100"
            // are special.
            ChangeState(EntityState.Dead, type.ToString());
        }

        public virtual void SetVisible(bool bVisible)
        {
            
        }

        void Start()
        {
            wound =  FindTransformEx(transform, "Wound");
            // Gravity starts at the downward value.
            currentGravity = downGravity;
        }

        public Transform FindTransformEx(Transform root, string boneName)
        {
            return null;
        }

        public bool showLog = false;
    }
}
