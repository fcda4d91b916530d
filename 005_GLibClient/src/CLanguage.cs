/*
 * Loads the fixed "Language" table into a dictionary of ID, Chinese and English text. It offers
 * lookup by ID or by a fragment of the Chinese text. Create runs LoadScheme, whose callback
 * OnSchemeLoad_MainEvent adds one entry per row. Release clears the dictionary and drops it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;

namespace GLib.Client{

public class CLanguage:ISchemeNode,ILanguage
	{
		private const string Language_INFO = "Language";

        /// <summary>
        /// Keys are row IDs, which must be unique since Dictionary.Add throws on a repeated key;
        /// the field is null after Release, so no lookup may follow it.
        /// </summary>
        private Dictionary<int, LanguageInfo> m_languageDic;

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
        public CLanguage()
		{
            m_languageDic = new Dictionary<int, LanguageInfo>();
		}
		
		~CLanguage()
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
            string fileName = Language_INFO;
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
                // Columns are consumed in the order ID, Chinese, English, so reordering these
                // reads changes which column fills which field.
                int iSchemeCol = 0;
                LanguageInfo pNode = new LanguageInfo();
                pNode.ID = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.Chinese = pCSVReader.GetString(r, iSchemeCol++, "", true);
                pNode.English = pCSVReader.GetString(r, iSchemeCol++, "", true);
                m_languageDic.Add(pNode.ID, pNode);
            }
            return true;
        }

        public void Release()
        {
            m_languageDic.Clear();
            m_languageDic = null;
        }

        /// <summary>
        /// A linear scan that returns the first entry, in dictionary enumeration order, whose
        /// Chinese text contains tex as a substring. An empty tex matches the first entry, and a
        /// null tex makes Contains throw ArgumentNullException.
        /// </summary>
        public LanguageInfo GetLanguageInfoByStr(string tex)
        {
            LanguageInfo pInfo = null;
            foreach (var item in m_languageDic.Values)
            {
                if (item.Chinese.Contains(tex))
                {
                    pInfo = item;
                    return pInfo;
                }
            }
            return pInfo;
        }
        public LanguageInfo GetLanguageInfoByID(int ID)
        {
            LanguageInfo pInfo = null;
            // TryGetValue leaves pInfo null for an unknown ID, so the caller gets null.
            m_languageDic.TryGetValue(ID, out pInfo);
            return pInfo;
        }

    }
}
