using System.Collections.Generic;
using UnityEngine.Events;


namespace GLib
{
    /// <summary>
    /// List<T> pool 通过静态泛型实现
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class ListPool<T>
    {
        /// <summary>
        /// Each closed type ListPool&lt;T&gt; has its own static pool; the second callback clears
        /// lists handed back through it.
        /// </summary>
        private static readonly ObjectPool<List<T>> s_ListPool = new ObjectPool<List<T>>(null, l => l.Clear());

        /// <summary>
        /// 获取一个 List
        /// </summary>
        /// <returns></returns>
        public static List<T> Get()
        {
            return s_ListPool.Get();
        }

        /// <summary>
        /// 释放一个 List
        /// </summary>
        /// <param name="toRelease"></param>
        public static void Release(List<T> toRelease)
        {
            // The list may be handed out again, so the caller must stop using it.
            s_ListPool.Release(toRelease);
        }
    }
}
