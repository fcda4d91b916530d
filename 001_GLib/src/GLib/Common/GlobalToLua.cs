/*
 * Holds a static reference to the Lua event engine, and gathers type-tagged string parameters that
 * are later written into an outgoing packet. LuaPBInfo keeps two parallel lists, one of tags and
 * one of values. AppendParams and AppendParam fill them, GetPacketData writes them to a
 * CPacketSend in append order, and Relese empties both for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GLib.Common
{
public static class GlobalToLua
    {
        /// <summary>
        /// Null until SetToLua is called.
        /// </summary>
        public static ILuaEventEngine Instance;

        public static void SetToLua(ILuaEventEngine lua)
        {
            Instance = lua;
        }
    }

    public class LuaPBInfo
    {
        public LuaPBInfo()
        {
            m_paramsFlag = new List<string>();
            m_params = new List<string>();
        }

        private List<string> m_paramsFlag;
        private List<string> m_params;

        public void AppendParams(params string[] _data)
        {
            // _data is read as alternating tag and value pairs: ("int","5","U8String","hi") adds
            // tags int, U8String and values 5, hi. An odd-length array throws
            // IndexOutOfRangeException on its last tag.
            for (int i = 0; i < _data.Length; /*2步长*/ i = i + 2)
            {
                m_paramsFlag.Add(_data[i]);
                m_params.Add(_data[i+1]);
            }
        }

        public void AppendParam(string flag, string param)
        {
            m_paramsFlag.Add(flag);
            m_params.Add(param);
        }


        public void GetPacketData(CPacketSend paceket)
        {
            for (int i = 0; i < m_paramsFlag.Count; i++)
            {
                string key = m_paramsFlag[i];
                string _param = m_params[i];
                // Tags other than these four are skipped silently. Int and long values are parsed
                // only here, so a non-numeric value throws FormatException when the packet is
                // built, not when it is appended.
                switch (key)
                {
                    case "U8String":
                        paceket.WriteU8String(_param,true);
                        break;
                    case "U16String":
                        paceket.WriteU16String(_param,true);
                        break;
                    case "int":
                        int p1 = int.Parse(_param);
                        paceket.Push(p1);
                        break;
                    case "long":
                        long p2 = long.Parse(_param);
                        paceket.Push(p2);
                        break;
                }
            }
        }

        public void Relese()
        {
            m_paramsFlag.Clear();
            m_params.Clear();
        }

    }
}
