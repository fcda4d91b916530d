/*
 * EntityStateArgs is a bag of named values passed into a state's OnEnter; EntityStateCreator maps
 * each Common.EntityState value to its state class and builds or recycles instances. Creation
 * takes an instance from the GSpawnPool singleton when one exists, otherwise it constructs one,
 * and in both cases it calls OnInit with the owning machine. Recycle calls OnRecycle and hands the
 * instance back to the pool by its runtime type, so a later CreateState for that type can reuse
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Render
{
    //通过动作名称或者EntityState提供对应的状态参数
    public class EntityStateArgs
    {
        /// <summary>
        /// True only for a non-null bag that has had at least one Set with a non-empty name, so if
        /// (args) is false for a new, empty bag.
        /// </summary>
        public static implicit operator bool(EntityStateArgs exists)
        {
            return exists != null && exists.Args != null;
        }
        void CheckArgsListEmpty()
        {
            if (Args == null)
                Args = new Dictionary<string, object>();
        }
        /// <summary>
        /// A null or empty name is ignored. Returning this allows chaining, e.g.
        /// args.Set("IsRobot", true).Set("RobotPartUID", 7L).
        /// </summary>
        public EntityStateArgs Set<T>(string name, T arg)
        {
            if(string.IsNullOrEmpty(name))
            {
                return this;
            }
            CheckArgsListEmpty();
            Args[name] = arg;
            return this;
        }

        public bool Has(string name)
        {
            return Args != null && Args.ContainsKey(name);
        }

        /// <summary>
        /// t is left unchanged when the name is empty or missing. Unboxing needs the exact stored
        /// type: a stored int 7 read as long throws InvalidCastException.
        /// </summary>
        public void Get<T>(string name, ref T t)
        {
            object value = null;
            if(string.IsNullOrEmpty(name) == false && Args != null)
            {
                if(Args.TryGetValue(name, out value))
                {
                    t = (T)value;
                }
            }
        }

        /// <summary>
        /// Returns default(T) for an empty name, a missing key or a stored null; e.g.
        /// Get&lt;bool&gt;("IsRobot") on an empty bag gives false.
        /// </summary>
        public T Get<T>(string name)
        {
            object value = null;
            if (string.IsNullOrEmpty(name) == false && Args != null)
            {
                Args.TryGetValue(name, out value);
            }
            return value != null ? (T)value : default(T);
        }

        private Dictionary<string, object> Args = null;
    }

    public static class EntityStateCreator
    {
        //根据角色状态创建
        public static BaseState CreateState(Common.EntityState state, BaseStateMachine machine)
        {
            switch (state)
            {
                case Common.EntityState.Stand:
                    return CreateState<CreatureState_Stand>(machine);
                case Common.EntityState.Run:
                    return CreateState<CreatureState_Run>(machine);
                case Common.EntityState.Rider:
                    return CreateState<CreatureState_Rider>(machine);
                case Common.EntityState.Dead:
                    return CreateState<CreatureState_Dead>(machine);
				case Common.EntityState.Hurt:
					return CreateState<CreatureState_Hurt>(machine);
				case Common.EntityState.Fight:
					return CreateState<CreatureState_Fight>(machine);
                case Common.EntityState.Any:
                    return CreateState<CreatureState_Any>(machine);
                // An unmapped state yields null rather than a state object.
                default:
                    return null;
            }
        }

        //根据状态类型创建
        private static BaseState CreateState<T>(BaseStateMachine machine) where T : BaseState, new()
        {
            T stateT = default(T);
            if (MonoBehaviourEX<GSpawnPool>.Instance)
            {
                stateT = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<T>();
            }
            else
            {
                stateT = new T();
            }
            // OnInit runs on both paths, so a pooled instance is bound again to the new machine.
            stateT.OnInit(machine);
            return stateT;
        }

        public static void Recycle(BaseState state)
        {
            if (state == null)
                return;

            state.OnRecycle();
            // With no pool, the recycled state is only reset by OnRecycle and is not kept.
            if (null != MonoBehaviourEX<GSpawnPool>.Instance)
            {
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(state.GetType(), state);
            }
        }
    }
}
