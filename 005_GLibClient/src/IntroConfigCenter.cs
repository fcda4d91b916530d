/*
 * Loads the IntroConfig table into a list of IntroConfigDef records and finds an entry by its
 * StrId. Create sets a fresh list and calls LoadScheme. LoadScheme clears the list and passes
 * OnSchemeLoad_Data to ScpReader to read each record by column position. The field
 * m_InstallExerciseList holds these intro entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GLib.Common;

namespace GLib.Client
{
    public class IntroConfigCenter : ISchemeNode, IIntroConfigCenter
    {
        private List<IntroConfigDef> m_InstallExerciseList;
        // 配置名
        public string SchemeName { get; set; }

        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }

        const string _INFO = "IntroConfig";
        public IntroConfigCenter()
        {
            m_InstallExerciseList = new List<IntroConfigDef>();
        }

        ~IntroConfigCenter()
        {
        }

        public bool Create()
        {
            m_InstallExerciseList = new List<IntroConfigDef>();

            if (!LoadScheme())
            {
                TRACE.ErrorLn("VideoConfig load fail!");
                return false;
            }
            return true;
        }

        public bool LoadScheme()
        {
            // Clearing makes a reload replace the entries instead of appending to them.
            m_InstallExerciseList.Clear();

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
                IntroConfigDef def = new IntroConfigDef();
                // Read order is id, StrId, IntroStr, IntroTitle, introVoice, and it must match the
                // table's columns.
                def.id = pCSVReader.GetInt(nRecord, index++, 0);
                def.StrId = pCSVReader.GetInt(nRecord, index++, 0);
                def.IntroStr = pCSVReader.GetString(nRecord, index++, "", true);
                def.IntroTitle = pCSVReader.GetString(nRecord, index++, "", true);
                def.introVoice = pCSVReader.GetInt(nRecord, index++, 0);
                m_InstallExerciseList.Add(def);
            }

            return true;
        }

        public void Release()
        {
            m_InstallExerciseList.Clear();
        }

        public List<IntroConfigDef> GetAllInstallExerciseInfo()
        {
            return m_InstallExerciseList;
        }

        public IntroConfigDef GetIntroConfogInfoById(int id)
        {
            // The lookup key is StrId, not id. For an argument of 7, the first entry whose StrId
            // is 7 is returned, or null when none has it.
            return m_InstallExerciseList.Find(item => item.StrId == id);
        }

 
    }
}
