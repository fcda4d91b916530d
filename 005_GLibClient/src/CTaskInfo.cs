/*
 * Loads the per-technology TaskInfo table into a dictionary keyed by task Id and serves lookups by
 * Id or the whole map. Create runs LoadScheme, which builds the path from the integer technology
 * value and lets ScpReader call OnSchemeLoad_MainEvent with the parsed rows. That callback reads
 * every column of a record by position into a TaskInfo and stores it under its Id. Release empties
 * the dictionary and drops it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Client;
using GLib.Common;
using UnityEngine;
namespace GLib.Client
{
    public class CTaskInfo:ISchemeNode,ITaskInfo
    {
        public const string Task_Info = "TaskInfo";
        //Key:taskid value:task
        //在同一条支线上其它情况下 只有一个taskid
        Dictionary<int, TaskInfo> m_TaskInfoById;

        int m_courseId;        
        // 配置名
        public string SchemeName { get; set; }
        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }
        public CTaskInfo()
        {
           m_TaskInfoById= new Dictionary<int, TaskInfo>();
        }
        ~CTaskInfo()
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
            // For a technology whose integer value is 1, the path becomes "1/TaskInfo".
            string strFilename = ((int)GHelp.GetTechnology()) + "/" + Task_Info;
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
                // index restarts at 0 for each record and advances one column per read, so
                // inserting or reordering a read shifts every later field.
                int index = 0;
                TaskInfo _TaskInfo = new TaskInfo();
                _TaskInfo.Id = pCSVReader.GetInt(nRecord, index++, 0);
               
                _TaskInfo.Branchline = pCSVReader.GetInt(nRecord, index++, 0);
                _TaskInfo.TaskFaID = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskDecribe = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskModel = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskModelId = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskUseTool = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskOperate = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskOperateDate = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskAnim = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskAnimTime = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskFinishOpera = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskFinishOperaDate = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskFollowUp = pCSVReader.GetString(nRecord, index++, "", true);
                // Apart from Id and Branchline, IsOrder and TaskNextTime are the only integer
                // reads; every other field is kept as the raw string.
                _TaskInfo.IsOrder = pCSVReader.GetInt(nRecord, index++, 0);
                _TaskInfo.FinishType = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.AssistantNPCID = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.RightAndWrongVoice = pCSVReader.GetString(nRecord, index++, "", true);               
                _TaskInfo.Scores = pCSVReader.GetString(nRecord, index++, "", true);
                // An empty or null Scores cell is replaced by "0", so Scores never holds an empty
                // string after loading.
                if(string.IsNullOrEmpty(_TaskInfo.Scores)|| _TaskInfo.Scores=="")
                {
                    _TaskInfo.Scores = "0";
                }
                _TaskInfo.TextureName = pCSVReader.GetString(nRecord, index++, "", true);
                _TaskInfo.TaskNextTime = pCSVReader.GetInt(nRecord, index++, 0);
                _TaskInfo.MaskTextureName = pCSVReader.GetString(nRecord, index++, "", true);
                // Dictionary.Add throws on a repeated key, so every Id in the table must be
                // distinct or the load stops at the duplicate.
                m_TaskInfoById.Add(_TaskInfo.Id,_TaskInfo);

               
            }
            
            return true;
            
        }
        public TaskInfo GetTaskInfoByID(int tID)
        {
            TaskInfo tInfo = null;
            // TryGetValue leaves tInfo null when the Id is absent, so a missing task yields null
            // rather than an exception.
            m_TaskInfoById.TryGetValue(tID, out tInfo);
            return tInfo;
        }
        public Dictionary<int, TaskInfo> GetAllTask()
        {
            // Returns the live dictionary, not a copy.
            return m_TaskInfoById;
        }
        public void Release()
        {
            m_TaskInfoById.Clear();
            m_TaskInfoById = null;
        }
    }
}
