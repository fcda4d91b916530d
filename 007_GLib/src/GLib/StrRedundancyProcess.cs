/*
 * Lets data objects swap their strings for shared instances from UniqueString.
 * StrDataRedundancyProcess runs a subclass's replacement step at most once per object.
 * StrRecundancyProcessUtil supplies in-place helpers for a single string, a list or an array, and
 * defaults to the current-scene pool.
 */
using System.Collections.Generic;

namespace GLib
{
    /// <summary>
    /// 对字符串使用UniqueString进行内存冗余处理
    /// </summary>
    public abstract class StrDataRedundancyProcess<T> where T : class
    {
        /// <summary>
		/// 子类重载此函数做字符串的冗余处理
		/// </summary>
		protected abstract void ProcessStrRedundancyImpl();

        /// <summary>
        /// 对字符串处理内存冗余 调用之后 在这个对象处理期间 不要对数据有修改操作
        /// </summary>
        public void ProcessStrRedundancy()
        {
            if (m_bStrRedundancyProcessDone)
                return;
            // The flag is set before the subclass runs, so a later call does not retry a
            // ProcessStrRedundancyImpl that threw.
            m_bStrRedundancyProcessDone = true;
            ProcessStrRedundancyImpl();
        }

        private bool m_bStrRedundancyProcessDone = false;
    }

    public static class StrRecundancyProcessUtil
    {
        public static void Process(ref string str, EMUniqueFlag flag = EMUniqueFlag.UniqueInCurScene, string tag = null, bool lengthLimit = true)
        {
            str = UniqueString.GetUniqueString(str, flag, tag, lengthLimit);
        }
        public static void Process(List<string> strs, EMUniqueFlag flag = EMUniqueFlag.UniqueInCurScene, string tag = null, bool lengthLimit = true)
        {
            // Null collections are ignored. Null elements stay null, and strings over 5000
            // characters stay unchanged when lengthLimit is true.
            if (strs == null)
                return;
            for (int i = strs.Count - 1; i >= 0; i--)
            {
                strs[i] = UniqueString.GetUniqueString(strs[i], flag, tag, lengthLimit);
            }
        }

        public static void Process(string[] strs, EMUniqueFlag flag = EMUniqueFlag.UniqueInCurScene, string tag = null, bool lengthLimit = true)
        {
            if (strs == null)
                return;
            for (int i = strs.Length - 1; i >= 0; i--)
            {
                strs[i] = UniqueString.GetUniqueString(strs[i], flag, tag, lengthLimit);
            }
        }
    }
}
