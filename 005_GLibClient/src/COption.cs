/*
 * Loads the option table for the current technology into a dictionary keyed by OptionId and
 * returns single options by ID. Create runs LoadScheme, which passes OnSchemeLoad_MainEvent to
 * ScpReader to add one Option per row. Release clears the dictionary and sets it to null, so
 * GetOption must not be called after it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;

namespace GLib.Client
{




    public class COption : ISchemeNode, IOption
    {
        private const string Question_INFO = "Option";
        /// <summary>
        /// 问答题信息
        /// </summary>
        private Dictionary<int, Option> m_questionDic;


        public string SchemeName
        {
            get;
            set;
        }
        public EMSchemeState SchemeLoadState
        {
            get;
            set;
        }

        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        public COption()
        {
            m_questionDic = new Dictionary<int, Option>();
        }

        ~COption()
        {

        }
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
            // The file sits under a folder named by the numeric technology value, for example
            // "2/Option" when that value is 2.
            string fileName = ((int)GHelp.GetTechnology()).ToString() + "/"+Question_INFO;
            bool bResult = ScpReader.LoadScheme(fileName, OnSchemeLoad_MainEvent, null);
            if (!bResult)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + fileName);
                return false;
            }
            return true;
        }

        public bool OnSchemeLoad_MainEvent(string szFileName, ScpReader pCSVReader, object pData)
        {
            if (pCSVReader == null)
            {
                return false;
            }
            int I32RecordCount = pCSVReader.GetRecordCount();
            for (int r = 0; r < I32RecordCount; r++)
            {
                // Each row supplies OptionId and then OptionDec, in that column order; a repeated
                // OptionId makes Dictionary.Add throw ArgumentException.
                int iSchemeCol = 0;
                Option pNode = new Option();
                pNode.OptionId = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.OptionDec = pCSVReader.GetString(r, iSchemeCol++, "", true);
                m_questionDic.Add(pNode.OptionId, pNode);
            }
            return true;
        }

        public void Release()
        {
            m_questionDic.Clear();
            m_questionDic = null;
        }

        public Option GetOption(int ID)
        {
            Option pInfo = null;
            // A missing ID leaves pInfo null, which is what the caller receives.
            m_questionDic.TryGetValue(ID, out pInfo);
            return pInfo;
        }
    }
}
