/*
 * Loads the DefaultConfig table into a list and finds entries by Id; each record is an Id with a
 * Value string and a Content string. Create calls LoadScheme, which asks ScpReader to read the
 * file named by _INFO and call OnSchemeLoad_Data with the parsed records. Unlike the
 * per-technology tables, this file name has no technology prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GLib.Common;

namespace GLib.Client
{
    public class DefaultConfigCenter : ISchemeNode, IDefaultConfigCenter
    {
        // 配置名
        public string SchemeName { get; set; }
        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }
        const string _INFO = "DefaultConfig";
        List<game.schemes.DefaultConfig.Types.Item> m_DefaultConfigList = null;
        public DefaultConfigCenter()
        {
            m_DefaultConfigList = new List<game.schemes.DefaultConfig.Types.Item>();
        }

        ~DefaultConfigCenter()
        {
        }

        // 创建
        public bool Create()
        {
            if (!LoadScheme())
                return false;

            return true;
        }

        public bool LoadScheme()
        {
            // The bare table name is used as the path.
            string strFilename = _INFO;
            bool bRet = ScpReader.LoadScheme(strFilename, OnSchemeLoad_Data, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + strFilename);
                return false;
            }

            return true;
        }

        public bool OnSchemeLoad_Data(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
                return false;

            int nRecordCount = pCSVReader.GetRecordCount();

            for (int nRecord = 0; nRecord < nRecordCount; nRecord++)
            {
                int index = 0;
                game.schemes.DefaultConfig.Types.Item item = new game.schemes.DefaultConfig.Types.Item();


                // Columns are read in the order Id, Value, Content; any change to the table's
                // columns must be mirrored here.
                item.Id = pCSVReader.GetInt(nRecord, index++, 0);
                item.Value = pCSVReader.GetString(nRecord, index++, "", true);
                item.Content = pCSVReader.GetString(nRecord, index++, "", true);
                // Records are appended; the list is emptied only by Release, so loading twice
                // keeps both sets.
                m_DefaultConfigList.Add(item);
            }

            return true;
        }

        public void Release()
        {
            m_DefaultConfigList.Clear();
        }

        public List<game.schemes.DefaultConfig.Types.Item> GetAllDefaultConfigInfo()
        {
            // Hands out the stored list itself.
            return m_DefaultConfigList;
        }

        public game.schemes.DefaultConfig.Types.Item GetDefaultConfigInfoById(int targetid)
        {
            // Linear scan in table order that returns the first item whose Id matches, so with
            // repeated Ids the later rows are never found; null means no match.
            for (int i = 0; i < m_DefaultConfigList.Count; i++)
            {
                if (m_DefaultConfigList[i].Id == targetid)
                    return m_DefaultConfigList[i];
            }
            return null;

        }


    }
}
