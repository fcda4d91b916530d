/*
 * Loads the Model table once into an id lookup and an ordered model list. LoadScheme hands
 * OnSchemeLoad_Entity to ScpReader. For each record, the callback reads the id, prefab path,
 * scale, model name and TinyMapID, and stores the same Item in the dictionary and in
 * m_model.Items. It then calls RenderLoader.SkinInit. GetEntityInfoByID logs any id it cannot find
 * and returns null.
 */
using System.Collections.Generic;
using GLib.Common;
using UnityEngine;
using game.schemes;
using static game.schemes.Model.Types;

namespace GLib.Client
{
    public class SchemeEntity : ISchemeNode, ISchemeEntity
    {
        /// <summary>
        /// Release sets this to null, so lookups must come before it.
        /// </summary>
        Dictionary<int, Item> m_dictEntitiys;
        const string ENTITY_CONFIG = "Model";
        /// <summary>
        /// Every loaded model in table order; GetAllModel returns it whole.
        /// </summary>
        game.schemes.Model m_model;
        #region ISchemeNode 成员
        public string SchemeName { get; set; }
        public EMSchemeState SchemeLoadState { get; set; }
        public float Progress { get; set; }
        #endregion
        public SchemeEntity()
        {
            m_model = new game.schemes.Model();
            m_dictEntitiys = new Dictionary<int, Item>();
        }
        ~SchemeEntity() { }
        public bool Create()
        {
            if (!LoadScheme()) 
            {
                TRACE.ErrorLn("Entity load fail!", null);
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
                // Columns are read in table order, so a change to the table's column layout needs
                // the same change to these reads.
                info.Id = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.PrefabPath = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.Scale = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                info.ModelName = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.TinyMapID = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);

                // Add throws if two records share an id.
                m_dictEntitiys.Add(info.Id, info);
                m_model.Items.Add(info);
            }

            // Called only after every record has been stored.
            GlobalGame.Instance.RenderLoader.SkinInit();

            return true;
        }
        public void Release() 
        {
            m_dictEntitiys.Clear();
            m_dictEntitiys = null;
        }

        public Item GetEntityInfoByID(int sEntityID)
        {
            Item info = null;
            m_dictEntitiys.TryGetValue(sEntityID, out info);
            if (info == null)
            {
                // An unknown id is logged, and null is returned to the caller.
                TRACE.ErrorLn(Api.NTR(string.Format("未找到模型Id:{0}", sEntityID)), null);
            }
            return info;
        }

        public game.schemes.Model GetAllModel()
        {
            return m_model;
        }
    }
}
