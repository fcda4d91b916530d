/*
 * Loads the per-technology Tool table into a dictionary keyed by tool Id and answers lookups over
 * it; it also holds fixed lists written in code. Create runs LoadScheme, which passes
 * OnSchemeLoad_MainEvent to ScpReader. That callback reads each record by position and parses two
 * bracketed coordinate cells into position and rotation vectors. ToNextIDs returns a fixed list of
 * ids, and ToSetCamera sorts a model name into one of three fixed name groups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GLib.Client;
using GLib.Common;
using UnityEngine;
namespace GLib.Client
{
    public class CTool : ISchemeNode, ITool
    {
        public const string Tool_Info = "Tool";
        /// <summary>
        /// Keyed by tool Id; filled only by the load callback and emptied by Release.
        /// </summary>
        Dictionary<int, ToolInfo> m_ToolInfo;
        /// <summary>
        /// Replaced with a fresh fixed list on every ToNextIDs call.
        /// </summary>
        private List<int> NextTaskIDs;
        /// <summary>
        /// These three name lists are refilled with fixed model names each time ToSetCamera runs.
        /// </summary>
        private List<String> m_SetCamera;
        private List<String> m_DeskCamera;
        private List<String> m_OperateCam;
        // 配置名
        public string SchemeName { get; set; }
        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }
        public CTool()
        {
            m_OperateCam = new List<string>();
            m_DeskCamera = new List<string>();
            m_SetCamera = new List<string>();
            NextTaskIDs = new List<int>();
            m_ToolInfo = new Dictionary<int, ToolInfo>();
        }
        ~CTool()
        {

        }
        public bool Create()
        {
            if (!LoadScheme())
                return false;
            return true;
        }

        public void Release()
        {
            m_ToolInfo.Clear();
        }

        public bool LoadScheme()
        {
            string strFilename = ((int)GHelp.GetTechnology()) + "/" + Tool_Info;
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
                // Reads go by column position via index++, so their order must match the table's
                // columns.
                int index = 0;
                ToolInfo _ToolInfo = new ToolInfo();
                _ToolInfo.Id = pCSVReader.GetInt(nRecord, index++, 0);
                _ToolInfo.ToolStep = pCSVReader.GetInt(nRecord, index++, 0);
                _ToolInfo.ToolModelId = pCSVReader.GetInt(nRecord, index++, 0);
                _ToolInfo.ToolName = pCSVReader.GetString(nRecord, index++, "", true);
                _ToolInfo.ToolType = pCSVReader.GetInt(nRecord, index++, 0);
                _ToolInfo.CollaborationID = pCSVReader.GetString(nRecord, index++, "", true);
                _ToolInfo.ToolDecID = pCSVReader.GetInt(nRecord, index++, 0);
                _ToolInfo.ToolImagePath = pCSVReader.GetString(nRecord, index++, "", true);
                _ToolInfo.ToolPosID = pCSVReader.GetInt(nRecord, index++, 0);
                _ToolInfo.ToolUIID = pCSVReader.GetInt(nRecord, index++, 0);
                // The cell is stripped of round brackets and split on semicolons. "(1.5;0;2)"
                // gives the parts 1.5, 0 and 2, and so ChangePos (1.5, 0, 2). An empty cell splits
                // into one part, so IsChange and ChangePos keep their defaults.
                string[] data = pCSVReader.GetString(nRecord, index++, "", true).Replace(@"(", "").Replace(@")", "").Split(';');
                if (data.Length >= 3)
                {
                    _ToolInfo.IsChange = true;
                    // float.Parse uses the invariant culture and throws on a bad number, which
                    // aborts the whole load.
                    _ToolInfo.ChangePos = new Vector3(float.Parse(data[0], CultureInfo.InvariantCulture), float.Parse(data[1], CultureInfo.InvariantCulture), float.Parse(data[2], CultureInfo.InvariantCulture));
                }
                // The rotation cell uses the same bracket-and-semicolon form but only sets
                // ChangeRot; IsChange depends on the position cell alone.
                string[] data1 = pCSVReader.GetString(nRecord, index++, "", true).Replace(@"(", "").Replace(@")", "").Split(';');
                if (data1.Length >= 3)
                {
                    _ToolInfo.ChangeRot = new Vector3(float.Parse(data1[0], CultureInfo.InvariantCulture), float.Parse(data1[1], CultureInfo.InvariantCulture), float.Parse(data1[2], CultureInfo.InvariantCulture));
                }
                // Add throws on a repeated Id, so each tool Id in the table must be distinct.
                m_ToolInfo.Add(_ToolInfo.Id, _ToolInfo);
            }
            return true;

        }

        public ToolInfo GetToolInfoByID(int tID)
        {
            ToolInfo _ToolInfo = null;
            // Returns null when the Id is not loaded.
            if (m_ToolInfo.TryGetValue(tID, out _ToolInfo))
            {
                return _ToolInfo;
            }
            return null;
        }

        public List<ToolInfo> GetAllTool()
        {
            // A new list is built from the dictionary values on each call, so the caller may
            // change it without touching the stored map.
            List<ToolInfo> m_TItemAllToolInfo = new List<ToolInfo>();
            foreach (var m_ToolInfo in m_ToolInfo.Values)
            {
                m_TItemAllToolInfo.Add(m_ToolInfo);
            }
            return m_TItemAllToolInfo;

        }

        public List<int> ToNextIDs()
        {
            // The ids are written in code, not read from any table; each call returns a new list
            // instance.
            NextTaskIDs = new List<int>{200,600,900,1400,2000,2500,3400,4800,
               3803,3903,4003,4403,5003,7100};
            return NextTaskIDs;
        }

        public int ToSetCamera(string name)
        {
            m_SetCamera = new List<string>
            {
                "M_JuGong_Comp",
                "M_XiaoMaoBi",
                "M_ShuangMianJiaoChui",
                "M_HuoQian",
                "M_YanMoBang",
                "M_LouShao",
                "M_ShouShuDao",
                "M_YanZhiBi",
                "M_ZhenZi",
                "M_DiBan"
            };
            m_DeskCamera = new List<string>()
            {
                "M_DuJinShui",
                "M_DianCuiJiao",
                "M_BaoHuYe",
                "M_GuoChanHanFen",
                "M_TianYuanYanLiao",
                "M_MianQianBao",
                "M_GuJiao",
                "M_YanLiao",
                "M_ZLS",
                "M_PengSha",
                "M_PSS",
                "M_XiYouZhi"
            };
            m_OperateCam = new List<string>()
            {
                "M_PenQiangWanZheng",
                "M_QiaSiNieZi",
                "M_QianBi",
                "YeZi",
                "M_DaNieZi",
                "M_CuoDao",
                "M_BaiRuJiao"
            };
            // Groups are tested in the order m_DeskCamera (1), m_SetCamera (2), m_OperateCam (3);
            // a name in none of them gives 0. For example, "M_ZLS" returns 1 and "YeZi" returns 3.
            // Contains compares whole strings exactly, including case.
            if(m_DeskCamera.Contains(name))
            {
                return 1;
            }
            else if(m_SetCamera.Contains(name))
            {
                return 2;
            }
            else if(m_OperateCam.Contains(name))
            {
                return 3;
            }
            return 0;
        }
    }
}
