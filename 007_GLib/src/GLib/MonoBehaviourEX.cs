/*
 * Gives each MonoBehaviour subclass T a single static Instance, set by the first Awake; any later
 * component of the same type removes itself.
 */
using UnityEngine;

namespace GLib
{
    /// <summary>
    /// MonoBehaviour单例基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MonoBehaviourEX<T> : MonoBehaviour
        where T : MonoBehaviour
    {
        private static T _Instance;

        public static T Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Subclasses that override Awake must call base.Awake, or Instance stays unset. A
        /// duplicate destroys only this component, not its GameObject, and uses DestroyImmediate
        /// outside play mode.
        /// </summary>
        public virtual void Awake()
        {
            if (_Instance == null)
            {
                _Instance = this as T;
            }
            else if (!_Instance.Equals(this))
            {
                TRACE.TraceLn("You already have a instance of " + typeof(T).ToString() + ";The new one will be destoryed");
                if (Application.isPlaying)
                {
                    Destroy(this);
                }
                else
                {
                    DestroyImmediate(this);
                }
            }
        }
    }
}
