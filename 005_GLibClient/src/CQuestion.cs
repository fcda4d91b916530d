/*
 * Reads the per-technology Question table into a list of QuestionInfo records and hands that list
 * out. Create calls LoadScheme, which builds the file path from the integer value of
 * GHelp.GetTechnology(). LoadScheme then passes OnSchemeLoad_MainEvent to ScpReader to read each
 * record in order. Release empties the list and drops it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GLib.Common;

// 题库管理类
namespace GLib.Client
{
    public class CQuestion : ISchemeNode, IQuestion
    {
        //question表
        const string Question_INFO = "Question";
        List<QuestionInfo> m_questionDic;

        // 配置名
        public string SchemeName { get; set; }

        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }

        public CQuestion()
        {
            m_questionDic = new List<QuestionInfo>();
        }
        ~CQuestion()
        {
           
        }
        public bool Create()
        {
            if (!LoadScheme())
                return false;
            return true;
        }

        public bool LoadScheme()
        {
            // The path is the technology's integer value, a slash and the table name; if the value
            // is 2, the file requested is "2/Question".
            string strFilename = ((int)GHelp.GetTechnology()) + "/" + Question_INFO;
            bool bRet = ScpReader.LoadScheme(strFilename, OnSchemeLoad_MainEvent, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + strFilename);
                return false;
            }
            return true;
        }

        public bool OnSchemeLoad_MainEvent(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
                return false;
            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecord = 0; nRecord < nRecordCount; nRecord++)
            {
                // Fields are read by position, one column per index++, so this order must match
                // the table's columns.
                int index = 0;
                QuestionInfo _QuestionInfo = new QuestionInfo();
                _QuestionInfo.QuestionID = pCSVReader.GetInt(nRecord, index++, 0);
                _QuestionInfo.QuestionDescription = pCSVReader.GetString(nRecord, index++, "", true);
                _QuestionInfo.QuestionOption = pCSVReader.GetString(nRecord, index++, "", true);
                _QuestionInfo.QuestionAnswer = pCSVReader.GetString(nRecord, index++, "", true);
                // The list is not cleared before loading, so each load appends after any earlier
                // entries.
                m_questionDic.Add(_QuestionInfo);
            }
            return true;

        }

        public void Release()
        {
            m_questionDic.Clear();
            m_questionDic = null;
        }

        public List<QuestionInfo> GetQuestionInfo()
        {
            // Returns the stored list itself, not a copy, so callers see and can change the loaded
            // entries; after Release it is null.
            return m_questionDic;
        }

    }
}
