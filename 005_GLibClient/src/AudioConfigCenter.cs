/*
 * Loads the AudioConfig table into a list of items, one per record, and answers lookups over it.
 * Create allocates the list and calls LoadScheme. LoadScheme clears the list and gives
 * OnSchemeLoad_Data to ScpReader as the callback that reads each record and appends it. The
 * lookups scan the list with LINQ. They return the first match, or null when nothing is loaded or
 * nothing matches; GetModuleAudio returns every match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using GLib.Common;

using game.schemes;

namespace GLib.Client
{
    public class AudioConfigCenter : ISchemeNode, IAudioConfigCenter
    {
        const string _INFO = "AudioConfig";
        List<AudioConfig.Types.Item> m_AudioConfigList;

        // 配置名
        public string SchemeName { get; set; }
        // 配置加载状态
        public EMSchemeState SchemeLoadState { get; set; }
        // 总进度
        public float Progress { get; set; }
        public bool Create()
        {
            m_AudioConfigList = new List<AudioConfig.Types.Item>();
            if (!LoadScheme())
            {
                TRACE.ErrorLn("VideoConfig load fail!");
                return false;
            }
            return true;
        }

        public bool LoadScheme()
        {
            // Clearing first makes a repeated LoadScheme replace the entries instead of adding to
            // them.
            m_AudioConfigList.Clear();

            string strFilename = _INFO;
            bool bRet = ScpReader.LoadScheme(strFilename, OnSchemeLoad_Data, null);
            if (!bRet)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + strFilename);
                return false;
            }

            return true;
        }

        public bool OnSchemeLoad_Data(string szFileName, ScpReader pCSVReader, System.Object pData)
        {
            if (pCSVReader == null)
                return false;

            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecord = 0; nRecord < nRecordCount; nRecord++)
            {
                int index = 0;
                AudioConfig.Types.Item info = new AudioConfig.Types.Item();


                // Columns are read by position, with index++ moving one column per field, so these
                // reads must stay in the table's column order.
                info.Id = pCSVReader.GetInt(nRecord, index++, 0);
                info.ModuleType = pCSVReader.GetInt(nRecord, index++, 0);
                info.TriggerMode = pCSVReader.GetInt(nRecord, index++, 0);
                info.AudioId = pCSVReader.GetInt(nRecord, index++, 0);
                // Volume passes 1f here, where the integer reads pass 0.
                info.Volume = pCSVReader.GetFloat(nRecord, index++, 1f);

                m_AudioConfigList.Add(info);
            }

            return true;
        }

        public AudioConfig.Types.Item  GetButttonAudioId(ModuleType moduleType, ButtonTriggerMode  buttonType)
        {
            if(m_AudioConfigList == null || m_AudioConfigList.Count<=0)return null;
            // Both enums are cast to int because the items store these fields as ints. For
            // example, ModuleType 3 with trigger 1 matches only an item whose ModuleType is 3 and
            // whose TriggerMode is 1, and the first such item in table order wins.
            var info = m_AudioConfigList.Where ( w=>w.ModuleType == (int)moduleType  &&  w.TriggerMode == (int)buttonType)
                .FirstOrDefault();

            return info;
        }

        public AudioConfig.Types.Item GetButttonAudioId(int iAudioConfigId)
        {
            // An id of zero or below returns null without scanning.
            if (iAudioConfigId <= 0) return null;
            var info = m_AudioConfigList.Where(w => w.Id == iAudioConfigId).FirstOrDefault();
            return info;
        }

        public List<AudioConfig.Types.Item> GetModuleAudio(ModuleType moduleType)
        {
            if (m_AudioConfigList == null || m_AudioConfigList.Count <= 0) return null;
            // ToList builds a new list, empty when no item has the module, so adding or removing
            // items in it does not change the stored list.
            var info = m_AudioConfigList.Where(w => w.ModuleType == (int)moduleType).ToList();
            return info;
        }

        public void Release()
        {
            m_AudioConfigList.Clear();
        }
    }
}
