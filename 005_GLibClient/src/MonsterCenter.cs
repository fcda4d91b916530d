/*
 * Loads the Monster table into a dictionary of monster records keyed by id. Create runs
 * LoadScheme, which gives OnSchemeLoad_Data to ScpReader. The callback reads every record's
 * columns in a fixed order, including a semicolon list of AI ids, and stores each Item.
 * GetMonsterInfoByID returns null for an unknown id, and Release drops the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;
using game.schemes;
using static game.schemes.Monster.Types;

namespace GLib.Client
{
    public class MonsterCenter : ISchemeNode, IMonsterCenter
    {
        const string _INFO = "Monster";

        /// <summary>
        /// Release sets this to null, so lookups must not follow it.
        /// </summary>
        Dictionary<int, Item> m_dataInfoByID;

        #region ISchemeNode 成员
        public string SchemeName { get; set; }
        public EMSchemeState SchemeLoadState { get; set; }
        public float Progress { get; set; }
        #endregion
        public MonsterCenter()
        {
            m_dataInfoByID = new Dictionary<int, Item>();
        }
        ~MonsterCenter() { }
        public bool Create()
        {
            if (!LoadScheme()) 
            {
                return false;
            }
            return true;
        }
        public bool LoadScheme()
        {
            string szFileName = _INFO;

            bool bRet = ScpReader.LoadScheme(szFileName, OnSchemeLoad_Data, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + szFileName, null);
                return false;
            }
            return true;
        }
        public bool OnSchemeLoad_Data(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
            {
                return false;
            }
            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecordIndex = 0; nRecordIndex < nRecordCount; nRecordIndex++)
            {
                int nColumnCounter = 0;
                Item info = new Item();
                // Columns are read left to right through nColumnCounter, so inserting or
                // reordering a table column shifts every field after it.
                info.Id = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.ModelId = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.IconId = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.Name = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.HP = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);

                // The AI column is a semicolon list; for example, "101;102" gives AI ids 101 and
                // 102. Empty pieces such as a trailing semicolon are skipped, and a non-numeric
                // piece makes int.Parse throw.
                string strAI = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                string[] strItems = strAI.Split(';');
                if (strItems != null && strItems.Length > 0)
                {
                    for (int i = 0; i < strItems.Length; i++)
                    {
                        if(!string.IsNullOrEmpty(strItems[i]))
                            info.AI.Add(int.Parse(strItems[i]));
                    }
                }

                info.DieAnimation = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.DieLuaFunction = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.PrizeId = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.CampId = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.ShowName = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                // View, MaxDistance, Speed and later Radius are the float columns; the rest are
                // read as ints or text.
                info.View = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                info.MaxDistance = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                info.Speed = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                info.BehitSound = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.DieSound = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.BehitAnimation = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.MonsterType = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.Attack = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.Defense = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.ShowHP = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.NameColor = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.Radius = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                // Add throws on a duplicate monster id.
                m_dataInfoByID.Add(info.Id, info);
            }
            return true;
        }
        public void Release() 
        {
            m_dataInfoByID.Clear();
            m_dataInfoByID = null;
        }

        public game.schemes.Monster.Types.Item GetMonsterInfoByID(int tID)
        {
            Item s = null;
            // An unknown id gives null, with nothing logged.
            m_dataInfoByID.TryGetValue(tID, out s);
            return s;
        }
    }
}
