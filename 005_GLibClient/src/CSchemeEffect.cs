/*
 * Serves buff effect definitions from the BuffEffect table on demand, caching each parsed row by
 * effect id. Create opens the table through FastReader. GetEffectSchemeInfo checks the cache and,
 * on a miss, has ReadEffect parse the row into an Item. Release empties the cache only.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;
using UnityEngine;
using game.schemes;
using static game.schemes.BuffEffect.Types;

namespace GLib.Client
{
    public class CSchemeEffect : ISchemeNode, ISchemeEffect
    {
        public const string EFFECT_SCHEME_FILENAME = "BuffEffect";

        /// <summary>
        /// Cache of parsed effect rows keyed by effect id. A row that fails to parse is not stored,
        /// so it is read again on each request.
        /// </summary>
        private Dictionary<uint, Item> m_buffInfoByID;
        //配置文件类
        FastReader m_EffectReader;

        #region ISchemeNode 成员
        public string SchemeName { get; set; }
        public EMSchemeState SchemeLoadState { get; set; }
        public float Progress { get; set; }
        #endregion
        public CSchemeEffect()
        {
            m_buffInfoByID = new Dictionary<uint, Item>();
        }
        public bool Create()
        {
            string szFileName = EFFECT_SCHEME_FILENAME;

            bool bRet = FastReader.FastRead(szFileName, ref m_EffectReader, OnEffectReadFinish);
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

        public Item GetEffectSchemeInfo(uint dwEffectID)
        {
            Item effect = null;
            m_buffInfoByID.TryGetValue(dwEffectID, out effect);
            if (effect != null)
            {
                return effect;
            }

            //如果这个buff属性未被查询过，直接从CSV文件中读一下，看看是否存在
            effect = ReadEffect((int)dwEffectID);
            if (effect == null)
            {
                return null;
            }
            m_buffInfoByID.Add(dwEffectID, effect);

            return effect;
        }

        private Boolean OnEffectReadFinish(string szFileName)
        {
            return true;
        }

        private Item ReadEffect(int nFormatID)
        {
            //先定位到指定行
            FastLine line = m_EffectReader.StartLine(nFormatID);
            if (line == null)
            {
                return null;
            }
            int i = 0;
            int j = 0;

            Item effect = new Item();
            // The id is taken from the requested id, not from a column, so the first column read
            // is the effect type.
            effect.Id = nFormatID;
            // An id of 0 or less returns null without logging, and 0xFFFF or more logs an error,
            // so valid ids are 1 to 0xFFFE.
            if ((effect.Id <= 0))
            {
                return null;
            }
            if ((effect.Id >= 0xFFFF))
            {
                TRACE.ErrorLn(string.Format("effectid不能大于等于0xFFFF! effectid={0}", effect.Id), null);
                return null;
            }

            // j advances once per field, so the reads must follow the table's column order.
            effect.BuffEffectType = line.GetInt(i, j++, 0);
            effect.Description = line.GetString(i, j++, "", true);
            effect.Percentage = line.GetInt(i, j++, 0);
            effect.Added = line.GetInt(i, j++, 0);
            effect.Animation = line.GetString(i, j++, "", false);
            effect.SpecialEffect = line.GetInt(i, j++, 0);
            effect.ModelColor = line.GetString(i, j++, "", false);
            effect.ModelScale = line.GetFloat(i, j++, 0);
            effect.Restore = line.GetInt(i, j++, 0);
            return effect;
        }
    }
}
