/*
 * Loads the per-technology UIText table, two integer columns per record, into a dictionary from ID
 * to UITextInfo, and looks entries up by ID. Create runs LoadScheme, which hands
 * OnSchemeLoad_MainEvent to ScpReader to read each record. Release empties the dictionary but
 * keeps it for reuse.
 */
using System;
using System.Collections.Generic;
using GLib.Client;
using GLib.Common;
using UnityEngine;
namespace GLib.Client
{
    public class CUIText:ISchemeNode,IUIText
    {
        public const string UIText_Info = "UIText";
        Dictionary<int, UITextInfo> m_UIText;

        int m_courseId;
        // 配置名
        public string SchemeName { get; set; }
        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }
        public CUIText()
        {
           m_UIText = new Dictionary<int, UITextInfo>();
        }
        ~CUIText()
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
           m_UIText.Clear();
        }

        public bool LoadScheme()
        {
            string strFilename = ((int)GHelp.GetTechnology()) + "/" + UIText_Info;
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
                int index = 0;
                UITextInfo UIText = new UITextInfo();
                // ID comes from the first column and TextID from the second; this order must match
                // the table.
                UIText.ID = pCSVReader.GetInt(nRecord, index++, 0);
                UIText.TextID = pCSVReader.GetInt(nRecord, index++, 0);
                
                // A repeated ID makes Dictionary.Add throw and stops the load.
                m_UIText.Add(UIText.ID, UIText);
            }
            
            return true;
        }
      
       
        public UITextInfo GetUITextInfoByID(int tID)
        {
            UITextInfo tInfo = null;
            // An unknown ID leaves tInfo null, and that is what the caller receives.
            m_UIText.TryGetValue(tID, out tInfo);
            return tInfo;
        }
    }
}
