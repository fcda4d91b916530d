/*
 * Loads an install-exercise step table from a path the caller supplies. Every record but the last
 * becomes the step list, and the last record is kept apart as the finish entry. Create loads
 * nothing, so LoadScheme(path) has to run before the getters return data. OnSchemeLoad_Data reads
 * each record by position into an InstallExerciseDef, and the lookups search the step list by Id
 * or by StepId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GLib.Common;

namespace GLib.Client
{
    public class InstallExerciseCenter : ISchemeNode, IInstallExerciseCenter
    {
        /// <summary>
        /// Holds the table's last record; it is kept out of m_InstallExerciseList and is returned
        /// only by GetInstallExerciseFinishInfo.
        /// </summary>
        private InstallExerciseDef m_InstallExerciseFinish;
        private List<InstallExerciseDef> m_InstallExerciseList;
        // 配置名
        public string SchemeName { get; set; }

        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }


        public InstallExerciseCenter()
        {
            m_InstallExerciseList = new List<InstallExerciseDef>();
        }

        ~InstallExerciseCenter()
        {
        }

        public bool Create()
        {
            return true;
        }

        public bool LoadScheme(string path)
        {
            // Only the step list is cleared here; the finish entry is overwritten by the last
            // record of the new load.
            m_InstallExerciseList.Clear();
            string strFilename = path;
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
                InstallExerciseDef def = new InstallExerciseDef();
                // Fields are read by column position with index++, so the order here must match
                // the table.
                def.Id = pCSVReader.GetInt(nRecord, index++, 0);
                def.StepId = pCSVReader.GetInt(nRecord, index++, 0);
                def.StepName = pCSVReader.GetString(nRecord, index++, "", true);
                def.StepTip = pCSVReader.GetString(nRecord, index++, "", true);
                def.Tool = pCSVReader.GetString(nRecord, index++, "", true);
                def.OperateModel = pCSVReader.GetString(nRecord, index++, "", true);
                def.OperateType = pCSVReader.GetString(nRecord, index++, "", true);
                def.TipVoice = pCSVReader.GetInt(nRecord, index++, 0);
                def.PrefabPath = pCSVReader.GetString(nRecord, index++, "", true);           
                def.MoveType = pCSVReader.GetInt(nRecord, index++, 0);
                def.IsMiddlePos = pCSVReader.GetString(nRecord, index++, "", true);
                def.StepScore = pCSVReader.GetString(nRecord, index++, "", true);
                def.IntValue1 = pCSVReader.GetInt(nRecord, index++, 0);
                def.IntValue2 = pCSVReader.GetInt(nRecord, index++, 0);
                def.IntValue3 = pCSVReader.GetInt(nRecord, index++, 0);
                def.StrValue1 = pCSVReader.GetString(nRecord, index++, "", true);
                def.StrValue2 = pCSVReader.GetString(nRecord, index++, "", true);
                def.StrValue3 = pCSVReader.GetString(nRecord, index++, "", true);
                // Every record except the last goes to the step list. With five records, rows 0 to
                // 3 become steps and row 4 the finish entry. With one record the step list stays
                // empty, and with none the finish entry keeps what it held before.
                if (nRecord < nRecordCount - 1)
                {
                    m_InstallExerciseList.Add(def);
                }
                else
                {
                    m_InstallExerciseFinish = def;
                }
            }
            return true;

        }
        public void Release()
        {
            // The finish entry is not reset here.
            m_InstallExerciseList.Clear();
        }

        public List<InstallExerciseDef> GetAllInstallExerciseInfo()
        {
            return m_InstallExerciseList;
        }

        public InstallExerciseDef GetInstallExerciseInfoById(int idtype, int id)
        {
            // idtype selects the key: 1 matches Id, 2 matches StepId, and any other value returns
            // null. Find returns the first match or null and never looks at the finish entry.
            switch (idtype)
            {
                case 1:
                    return m_InstallExerciseList.Find(item => item.Id == id);
                case 2:
                    return m_InstallExerciseList.Find(item => item.StepId == id);
            }
            return null;
        }
        public InstallExerciseDef GetInstallExerciseFinishInfo()
        {
            return m_InstallExerciseFinish;
        }
    }
}
