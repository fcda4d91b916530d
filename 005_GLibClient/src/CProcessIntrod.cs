/*
 * Loads the process introduction table for the current technology and returns each entry by its
 * Id. Create calls LoadScheme, which names the file after the technology value and lets ScpReader
 * call OnSchemeLoad_MainEvent. That callback turns every row into a ProcessIntroduction and stores
 * it. Release only clears the dictionary, so LoadScheme can fill it again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;

namespace GLib.Client
{
   public class CProcessIntrod:ISchemeNode,IProcessIntrod
    {
        public const string ProcessIntrod_Info = "ProcessIntroduction";
        /// <summary>
        /// 流程介绍信息
        /// </summary>
        private Dictionary<int, ProcessIntroduction> m_ProcessIntroduction;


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
        public CProcessIntrod()
        {
            m_ProcessIntroduction = new Dictionary<int, ProcessIntroduction>();
        }

        ~CProcessIntrod()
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

        public void Release()
        {
            m_ProcessIntroduction.Clear();
        }

        public bool LoadScheme()
        {
            // For a technology value of 1, the file requested is "1/ProcessIntroduction".
            string fileName = ((int)GHelp.GetTechnology()).ToString() + "/"+ ProcessIntrod_Info;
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
                // Five columns are read in order: Id, then IsTool as an integer, then model name,
                // model image and text introduction as strings.
                int iSchemeCol = 0;
                ProcessIntroduction pNode = new ProcessIntroduction();
                pNode.Id = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.IsTool = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.ModelName = pCSVReader.GetString(r, iSchemeCol++, "", true);
                pNode.ModelImage = pCSVReader.GetString(r, iSchemeCol++, "", true);
                pNode.TextIntroduction = pCSVReader.GetString(r, iSchemeCol++, "", true);
                
                // Ids must be unique; Dictionary.Add throws ArgumentException on a repeat, and the
                // exception leaves the rest of the table unread.
                m_ProcessIntroduction.Add(pNode.Id, pNode);
            }
            return true;
        }

       public ProcessIntroduction GetProcessInfoByID(int tID)
        {
            ProcessIntroduction pInfo = null;
            // Returns null for an unknown Id because TryGetValue sets pInfo to its default.
            m_ProcessIntroduction.TryGetValue(tID, out pInfo);
            return pInfo;
        }

    }
}
