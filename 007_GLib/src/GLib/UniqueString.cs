/*
 * Deduplicates equal strings so that repeated values share one instance. There are three scopes.
 * UniqueInSystem uses the runtime intern pool. UniqueInCurScene uses one lazily taken table that
 * ClearUniqueInCurSceneStrs empties. UniqueInTag uses one table per tag, which ClearByTag empties
 * and returns to the pool. Each table maps a value to the first instance seen with it, so later
 * equal strings get that instance back; IsUnique looks up without adding.
 */
using System.Collections.Generic;

namespace GLib
{
    public static class UniqueString
    {
        /// <summary>
        /// 限定最大key长度 避免消耗内存
        /// </summary>
        public const int UNIQUE_STRING_KEY_LIMIT_LENGTH = 5000;

        private class RemovableUniqueStringItem
        {
            private Dictionary<string, string> m_Strings = new Dictionary<string, string>();

            public string GetUniqueString(string str)
            {
                if (str == null)
                    return null;
                // When a second runtime-built "abc" arrives after a first one, the lookup finds
                // the first and returns it, so both callers hold the same reference. On a miss the
                // string becomes both key and value.
                string val = IsUnique(str);
                if (val != null)
                    return val;
                m_Strings.Add(str, str);
                val = str;
                return val;
            }

            public string IsUnique(string str)
            {
                if (str == null)
                    return null;
                string val;
                if (m_Strings.TryGetValue(str, out val))
                {
                    return val;
                }
                else
                    return null;
            }

            public void Clear()
            {
                this.m_Strings.Clear();
            }
        }

        private static ObjectPool<RemovableUniqueStringItem> s_RemovableUniqueStringItemPool = new ObjectPool<RemovableUniqueStringItem>(null, null);
        private static Dictionary<string, RemovableUniqueStringItem> s_Tag2UniqueRemovableString = new Dictionary<string, RemovableUniqueStringItem>();
        /// <summary>
        /// Created on the first UniqueInCurScene use; clearing it empties the same table instead of
        /// replacing it.
        /// </summary>
        private static RemovableUniqueStringItem s_UniqueInCurSceneStrings = null;

        /// <summary>
        /// 可删除的对象池 返回池化的共用字符串
        /// 失败 返回原始字符串
        /// tag 如果为null 则返回原始字符串
        /// </summary>
        public static string GetUniqueString(string str, EMUniqueFlag flag, string tag = null, bool lengthLimit = true)
        {
            if (str == null)
                return null;
            // Long strings skip pooling and come back unchanged, so when lengthLimit is true a
            // 6000-character string is never stored.
            if (lengthLimit && str.Length > UniqueString.UNIQUE_STRING_KEY_LIMIT_LENGTH)
            {
                return str;
            }

            string unique = str;

            switch (flag)
            {
                case EMUniqueFlag.UniqueInSystem:
                    // Interned strings live in the runtime pool, and no Clear method here removes
                    // them.
                    unique = string.Intern(str);
                    break;
                case EMUniqueFlag.UniqueInCurScene:
                    if (s_UniqueInCurSceneStrings == null)
                        s_UniqueInCurSceneStrings = s_RemovableUniqueStringItemPool.Get();
                    unique = s_UniqueInCurSceneStrings.GetUniqueString(str);
                    break;
                case EMUniqueFlag.UniqueInTag:
                    // Without a tag there is no table to use, so the input comes back unchanged
                    // and nothing is stored.
                    if (tag == null)
                    {
                        return unique;

                    }
                    RemovableUniqueStringItem item;
                    if (!s_Tag2UniqueRemovableString.TryGetValue(tag, out item))
                    {
                        item = s_RemovableUniqueStringItemPool.Get();
                        s_Tag2UniqueRemovableString.Add(tag, item);
                    }
                    unique = item.GetUniqueString(str);
                    break;
                default:
                    break;
            }

            return unique;
        }

        /// <summary>
        /// UniqueInTag 的简单封装
        /// </summary>
        public static string GetUniqueString(string str, string tag = null, bool lengthLimit = true)
        {
            return GetUniqueString(str, EMUniqueFlag.UniqueInTag, tag, lengthLimit);
        }

        /// <summary>
        /// 判断str是不是唯一字符串 不是返回null
        /// </summary>
        public static string IsUnique(string str, EMUniqueFlag flag, string tag)
        {
            if (str == null)
                return null;

            string unique = null;

            switch (flag)
            {
                case EMUniqueFlag.UniqueInSystem:
                    // string.IsInterned returns null when the value is not interned, matching the
                    // not-found result of the other scopes.
                    unique = string.IsInterned(str);
                    break;
                case EMUniqueFlag.UniqueInCurScene:
                    if (s_UniqueInCurSceneStrings != null)
                        unique = s_UniqueInCurSceneStrings.IsUnique(str);
                    break;
                case EMUniqueFlag.UniqueInTag:
                    {
                        RemovableUniqueStringItem item;
                        // tag must not be null on this path, because Dictionary.TryGetValue throws
                        // ArgumentNullException for a null key.
                        if (s_Tag2UniqueRemovableString.TryGetValue(tag, out item))
                        {
                            unique = item.IsUnique(str);
                        }
                    }
                    break;
                default:
                    break;
            }
            return unique;

        }


        /// <summary>
        /// 为保证UniqueString的高效 特提供Clear函数 否则没必要
        /// </summary>
        public static void ClearAll()
        {
            // Only empties the tag map; the current-scene table and interned strings are
            // untouched.
            s_Tag2UniqueRemovableString.Clear();
        }

        public static void ClearByTag(string tag)
        {
            RemovableUniqueStringItem item;
            if (!s_Tag2UniqueRemovableString.TryGetValue(tag, out item))
            {
                return;
            }
            // The table is emptied before it goes back to the pool, so the next tag that takes it
            // from Get starts with no entries.
            item.Clear();
            s_RemovableUniqueStringItemPool.Release(item);
            s_Tag2UniqueRemovableString.Remove(tag);
        }

        public static void ClearUniqueInCurSceneStrs()
        {
            if (s_UniqueInCurSceneStrings != null)
                s_UniqueInCurSceneStrings.Clear();
        }

    }

}
