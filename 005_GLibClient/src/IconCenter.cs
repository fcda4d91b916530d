/*
 * Loads the Icon table at creation into an id lookup and an ordered list of icon records.
 * LoadScheme hands OnSchemeLoad_Entity to ScpReader. The callback reads each record's id and icon
 * path, stores the same Item in both the dictionary and m_icon.Items, and then calls
 * RenderLoader.SkinInit. Lookups log unknown ids and return null.
 */
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;
using game.schemes;
using static game.schemes.Icon.Types;

namespace GLib.Client
{
    public class IconCenter : ISchemeNode, IIconCenter
    {
        /// <summary>
        /// Id-to-record lookup. Release sets it to null, so lookups must not come after Release.
        /// </summary>
        Dictionary<int, Item> m_dicIcons;
        const string ENTITY_CONFIG = "Icon";
        /// <summary>
        /// Holds every loaded record in table order; GetAllIcon returns it whole.
        /// </summary>
        game.schemes.Icon m_icon;
        #region ISchemeNode 成员
        public string SchemeName { get; set; }
        public EMSchemeState SchemeLoadState { get; set; }
        public float Progress { get; set; }
        #endregion
        public IconCenter()
        {
            m_icon = new game.schemes.Icon();
            m_dicIcons = new Dictionary<int, Item>();
        }
        ~IconCenter() { }
        public bool Create()
        {
            if (!LoadScheme()) 
            {
                TRACE.ErrorLn("Icon load fail!", null);
                return false;
            }
            return true;
        }
        public bool LoadScheme()
        {
            string szFileName = ENTITY_CONFIG;

            bool bRet = ScpReader.LoadScheme(szFileName, OnSchemeLoad_Entity, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + szFileName, null);
                return false;
            }
            return true;
        }
        public bool OnSchemeLoad_Entity(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
            {
                return false;
            }
            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecordIndex = 0; nRecordIndex < nRecordCount; nRecordIndex++)
            {
                int nColumnCounter = 0;
                Item info = new Item();
                // Column 0 is the id and column 1 is the icon path.
                info.Id = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.IconPath = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);

                // Dictionary.Add throws on a duplicate id, so each id may appear only once in the
                // table.
                m_dicIcons.Add(info.Id, info);
                m_icon.Items.Add(info);

            }

            // Runs only after every icon record has been stored.
            GlobalGame.Instance.RenderLoader.SkinInit();

            return true;
        }
        public void Release() 
        {
            m_dicIcons.Clear();
            m_dicIcons = null;
        }

        public game.schemes.Icon.Types.Item GetIconInfoByID(int IconID)
        {
            
            Item info = null;
            m_dicIcons.TryGetValue(IconID, out info);
            // A missing id is logged, and null is returned.
            if (info == null)
            {
                TRACE.ErrorLn(Api.NTR(string.Format("未找到图片Id:{0}", IconID)), null);
            }
            return info;
        }

        public game.schemes.Icon GetAllIcon()
        {
            return m_icon;
        }
    }
}
