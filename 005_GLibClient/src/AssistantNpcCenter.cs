/*
 * Loads the assistant NPC table for the current technology into a dictionary keyed by record Id
 * and serves lookups from it. Create calls LoadScheme, which builds the file name and hands
 * OnSchemeLoad_MainEvent to ScpReader as the callback; that callback fills the dictionary one row
 * at a time. Release empties the dictionary but keeps it, so the instance can be filled again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;

namespace GLib.Client
{
    public class AssistantNpcCenter : ISchemeNode, IAssistantNpcCenter
    {
        public const string Task_Info = "AssistantNPC";
        /// <summary>
        /// Filled only by OnSchemeLoad_MainEvent; Id values must be unique because Dictionary.Add
        /// throws ArgumentException on a repeated key.
        /// </summary>
        private Dictionary<int, AssistantNpcDef> m_AssistantNpcById;
        private int m_courseId;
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

        public AssistantNpcCenter()
        {
            m_AssistantNpcById = new Dictionary<int, AssistantNpcDef>();
        }

        ~AssistantNpcCenter()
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
            // The folder is the numeric technology value, so a value of 3 gives "3/AssistantNPC".
            string fileName = ((int)GHelp.GetTechnology()).ToString() + "/" + Task_Info;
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
                // Columns are read left to right by post-incrementing this index, so the order of
                // the assignments below must match the column order of the table.
                int iSchemeCol = 0;
                AssistantNpcDef pNode = new AssistantNpcDef();
                pNode.Id = pCSVReader.GetInt(r, iSchemeCol++,0);
                pNode.talk = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.NextTalk = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.Interval = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.AudioID = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.Kind = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.NpcAnimName = pCSVReader.GetString(r, iSchemeCol++, "",true);
                m_AssistantNpcById.Add(pNode.Id, pNode);
            }
            return true;
        }

        public AssistantNpcDef GetAssistantNpc(int tID)
        {
            AssistantNpcDef pInfo = null;
            // TryGetValue leaves pInfo null when the id is absent, so callers get null rather than
            // an exception.
            m_AssistantNpcById.TryGetValue(tID, out pInfo);
            return pInfo;
        }

        public Dictionary<int, AssistantNpcDef> GetNPCAssistant()
        {
            // Returns the live dictionary, not a copy, so changes made by callers affect later
            // lookups.
            return m_AssistantNpcById;
        }

        public void Release()
        {
            m_AssistantNpcById.Clear();
        }
    }
}
