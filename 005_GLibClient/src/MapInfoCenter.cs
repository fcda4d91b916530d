/*
 * Loads the Scene table into a lookup of map definitions keyed by id, then starts the first scene.
 * Create runs LoadScheme, which passes OnSchemeLoad_MainEvent to ScpReader. The callback reads
 * each record's twelve columns in order, stores the MapInfoDef, and only then picks the first
 * scene. GetMapInfoByID returns null for an unknown id without logging.
 */
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;
using game.schemes;

namespace GLib.Client
{
    public class MapInfoCenter : ISchemeNode, IMapInfoCenter
    {
        const string MAP_INFO = "Scene";
        /// <summary>
        /// Release clears this and sets it to null, so GetMapInfoByID must not be called after
        /// that.
        /// </summary>
        Dictionary<int, MapInfoDef> m_mapInfoByID;

        #region ISchemeNode 成员
        public string SchemeName { get; set; }
        public EMSchemeState SchemeLoadState { get; set; }
        public float Progress { get; set; }
        #endregion
        public MapInfoCenter()
        {
            m_mapInfoByID = new Dictionary<int, MapInfoDef>();
        }
        ~MapInfoCenter() { }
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
            string szFileName = MAP_INFO;

            bool bRet = ScpReader.LoadScheme(szFileName, OnSchemeLoad_MainEvent, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + szFileName, null);
                return false;
            }
            return true;
        }
        public bool OnSchemeLoad_MainEvent(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
            {
                return false;
            }
            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecordIndex = 0; nRecordIndex < nRecordCount; nRecordIndex++)
            {
                int nColumnCounter = 0;
                MapInfoDef info = new MapInfoDef();
                // nColumnCounter resets to 0 for each record and advances once per field, so the
                // reads must match the table's column order.
                info.Id = pCSVReader.GetInt(nRecordIndex, nColumnCounter++, 0);
                info.SceneName = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                // Position columns are stored as text and converted with GHelp.StringToVector3.
                info.BornPosition = GHelp.StringToVector3(pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true));
                info.BornAngle = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                info.BackgroundMusic = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.CameraPosition = GHelp.StringToVector3(pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true));
                info.CameraLookAt = GHelp.StringToVector3(pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true));
                info.CameraFieldView = pCSVReader.GetFloat(nRecordIndex, nColumnCounter++, 0);
                info.MapName = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.SceneOtherPrefab = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                info.SceneOtherPrefabPos = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                // IsSceneLoadFinish keeps the raw text of its column.
                info.IsSceneLoadFinish = pCSVReader.GetString(nRecordIndex, nColumnCounter++, "", true);
                // Add throws on a duplicate scene id.
                m_mapInfoByID.Add(info.Id, info);
            }

            // The first scene change happens here, once the table is filled: Dx9 (MakiE) goes to
            // scene 0 and Dx11 (Ornaments) to scene 1. Any other technology value loads no scene.
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.Dx9:
                    GHelp.ChangeScene(0, Vector3.zero, false);
                    break;
                case ArtsCrafts.Dx11:
                    GHelp.ChangeScene(1, Vector3.zero, false);
                    break;
            }

            return true;
        }
        public void Release() 
        {
            m_mapInfoByID.Clear();
            m_mapInfoByID = null;
        }

        public MapInfoDef GetMapInfoByID(int tID)
        {
            MapInfoDef s = null;
            m_mapInfoByID.TryGetValue(tID, out s);
            return s;
        }
    }
}
