/*
 * Loads the Video table into a list of items and looks a video up by id; each item is a VideoId
 * with a path and a content string. Create calls LoadScheme, which asks ScpReader to read the file
 * named by ENTITY_CONFIG and call OnSchemeLoad_Entity with the records. GetVideoInfoByID scans the
 * list and logs an error when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GLib.Common;

namespace GLib.Client
{
    // 视频管理
    public class VideoCenter : ISchemeNode, IVideoCenter
    {
        // 视频Item列表
        private List<game.schemes.VideoConfig.Types.Item> m_Videos;
        // 配置名
        public string SchemeName { get; set; }

        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }

        const string ENTITY_CONFIG = "Video";

        public VideoCenter()
        {
            m_Videos = new List<game.schemes.VideoConfig.Types.Item>();
        }

        ~VideoCenter()
        {
        }

        #region IVideoCenter方法

        /// <summary>
        /// 创建
        /// </summary>
        public bool Create()
        {
            if (!LoadScheme())
            {
                TRACE.ErrorLn("VideoConfig load fail!");
                return false;
            }

            return true;
        }

        public bool LoadScheme()
        {
            string strFilename = ENTITY_CONFIG;
            bool bRet = ScpReader.LoadScheme(strFilename, OnSchemeLoad_Entity, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + strFilename);
                return false;
            }

            return true;
        }

        public bool OnSchemeLoad_Entity(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
                return false;

            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecord = 0; nRecord < nRecordCount; nRecord++)
            {
                int index = 0;
                game.schemes.VideoConfig.Types.Item info = new game.schemes.VideoConfig.Types.Item();

                
                // Columns are read in the order VideoId, Path, Content, one per index++, so the
                // table must keep that column order.
                info.VideoId = pCSVReader.GetInt(nRecord, index++, 0);
                info.Path = pCSVReader.GetString(nRecord, index++, "", true);
                info.Content = pCSVReader.GetString(nRecord, index++, "", true);
                // Records are appended; LoadScheme does not clear the list first.
                m_Videos.Add(info);
            }

            return true;
        }

        public void Release()
        {
            m_Videos.Clear();
            m_Videos = null;
        }

        public game.schemes.VideoConfig.Types.Item GetVideoInfoByID(int VideoID)
        {

            // Linear scan in table order where the first matching VideoId wins, so with repeated
            // ids the later rows are unreachable.
            for (int i = 0; i < m_Videos.Count; i++)
            {
                if (m_Videos[i].VideoId == VideoID)
                    return m_Videos[i];
            }
            // Reached only when no entry matches; the error names the id, and the caller receives
            // null.
            TRACE.ErrorLn(string.Format("未找到配置:{0}的视频" ,VideoID));
            return null;

        }

        public List<game.schemes.VideoConfig.Types.Item> GetAllVideo()
        {
            // Returns the stored list itself, not a copy.
            return m_Videos;
        }
        #endregion
    }
}
