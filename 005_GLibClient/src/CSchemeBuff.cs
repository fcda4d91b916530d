/*
 * Serves buff definitions from the Buff table on demand and caches each one after its first read.
 * Create opens the table through FastReader. A lookup checks the cache first; on a miss, ReadBuff
 * goes to the table line for the lookup id, parses its columns into an Item, and the result is
 * cached under that id. Release empties the cache but keeps the reader, so later lookups read the
 * table again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;
using UnityEngine;
using game.schemes;
using static game.schemes.Buff.Types;

namespace GLib.Client
{
    public class CSchemeBuff : ISchemeNode, ISchemeBuff
    {
        public const string BUFF_SCHEME_FILENAME = "Buff";

        /// <summary>
        /// Cache of parsed rows, keyed by the same id used to find the row. A row that fails to
        /// parse is not cached, so it is read again on the next lookup.
        /// </summary>
        private Dictionary<uint, Item> m_buffInfoByID;
        //配置文件类
        FastReader m_BuffReader;

        #region ISchemeNode 成员
        public string SchemeName { get; set; }
        public EMSchemeState SchemeLoadState { get; set; }
        public float Progress { get; set; }
        #endregion
        public CSchemeBuff()
        {
            m_buffInfoByID = new Dictionary<uint, Item>();
        }
        public bool Create()
        {
            string szFileName = BUFF_SCHEME_FILENAME;

            // Create must succeed before any lookup, because ReadBuff reads through m_BuffReader.
            bool bRet = FastReader.FastRead(szFileName, ref m_BuffReader, OnBuffReadFinish);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + szFileName, null);
                return false;
            }

            return true;
        }
        public void Release() 
        {
            m_buffInfoByID.Clear();
        }

        //====================================================================================
        public Item GetBuffSchemeInfo(uint dwBuffID, uint dwLevel = 1)
        {
            // The key combines buff id and level; for example, buff 12 at level 3 gives 120003.
            // The arithmetic is unchecked uint, so a buff id of 429497 or more wraps around.
            uint dwID = dwBuffID * 10000 + dwLevel;
            Item prop = null;
            m_buffInfoByID.TryGetValue(dwID, out prop);
            if (prop != null)
            {
                return prop;
            }

            //如果这个buff属性未被查询过，直接从CSV文件中读一下，看看是否存在
            prop = ReadBuff((int)dwID);
            if (prop == null)
            {
                return null;
            }
            m_buffInfoByID.Add(dwID, prop);
            return prop;
        }

        /// <summary>
        /// A call with one argument binds to this overload, not to the one above with its level
        /// defaulted. The id is used as the key unchanged, and it shares the cache with the
        /// combined keys.
        /// </summary>
        public Item GetBuffSchemeInfo(uint dwBuffID)
        {
            uint dwID = dwBuffID;
            Item prop = null;
            m_buffInfoByID.TryGetValue(dwID, out prop);
            if (prop != null)
            {
                return prop;
            }

            //如果这个buff属性未被查询过，直接从CSV文件中读一下，看看是否存在
            prop = ReadBuff((int)dwID);
            if (prop == null)
            {
                return null;
            }
            m_buffInfoByID.Add(dwID, prop);
            return prop;
        }
        
        /// <summary>
        /// Load callback; it returns true without checking the file.
        /// </summary>
        private Boolean OnBuffReadFinish(string szFileName)
        {
            return true;
        }

        private Item ReadBuff(int nFormatID)
        {
            //先定位到指定行
            FastLine line = m_BuffReader.StartLine(nFormatID);
            if (line == null)
            {
                return null;
            }
            int i = 0;
            int j = 0;

            Item prop = new Item();
            // Callers reach this only after a cache miss, so the branch is taken. For an id that
            // was already cached, an Item with no fields set would come back.
            if (!m_buffInfoByID.ContainsKey((uint)nFormatID))
            {
                prop.Id = nFormatID;
                // i stays 0 while j moves one column per field, so the reads must follow the
                // table's column order.
                prop.BuffId = line.GetInt(i, j++, 0);
                // Valid buff ids are 1 to 0xFFFE. A row outside that range logs an error and is
                // not cached.
                if ((prop.BuffId <= 0))
                {
                    TRACE.ErrorLn("buffid不能小于等于0! buffid = " + prop.BuffId.ToString(), null);
                    return null;
                }
                if ((prop.BuffId >= 0xFFFF))
                {
                    TRACE.ErrorLn("buffid不能大于等于0xFFFF! buffid = " + prop.BuffId.ToString(), null);
                    return null;
                }
                prop.Level = line.GetInt(i, j++, 0);
                prop.Name = line.GetString(i, j++, "", true);
                prop.Description = line.GetString(i, j++, "", true);
                prop.TimingType = line.GetInt(i, j++, 0);
                prop.Duration = line.GetInt(i, j++, 0);
                prop.DispearWhenReset = line.GetInt(i, j++, 0);
                prop.DispearWhenQuit = line.GetInt(i, j++, 0);
                string strEffEx = line.GetString(i, j++, "", true);
                // A semicolon list such as "3;7;" yields effect ids 3 and 7. Empty pieces are
                // skipped, and a non-numeric piece makes int.Parse throw.
                string[] items = strEffEx.Split(';');
                if (items != null && items.Length > 0)
                {
                    for (int ie = 0; ie < items.Length; ie++)
                    {
                        if (!string.IsNullOrEmpty(items[ie]))
                            prop.BuffEffectIds.Add(int.Parse(items[ie]));
                    }
                }
                prop.Addable = line.GetInt(i, j++, 0);
                prop.AddMax = line.GetInt(i, j++, 0);
                prop.Replaced = line.GetInt(i, j++, 0);
                prop.IconId = line.GetInt(i, j++, 0);
                prop.AddSoundId = line.GetInt(i, j++, 0);
                prop.ExistSoundId = line.GetInt(i, j++, 0);
                prop.DispearSoundId = line.GetInt(i, j++, 0);
            }
            return prop;
        }

    }
}
