/*
 * Loads asset-bundle configuration from binary tables and a comma-separated block map, then
 * answers lookups such as which bundles are encrypted, which bundle a shared dependency resolves
 * to, where a bundle is remapped, and whether a map level's bundles are present.
 * ResourceConfigManager must get Create before Init, because Init fills the sets that Create
 * allocates. ReloadAssetBundleInfo refills the same sets later. OnSchemeLoad_BlockMapFile must run
 * before any level query. AssetBundleCounter logs the first load of each bundle to a timestamped
 * CSV, buffering rows and writing them in batches and on quit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GLib
{

    #region AssetBundleList 序列化类
    //单行数据为一个类，存储该行所有信息
    [Serializable]
    public class AssetBundleListInfo : BinDatabase
    {
        // 资源MD5
        public string szHash;

        // 主资源 根据Dependence表关联。没有关联的资源GetAssetBundleByDependence会自己建一个ab。
        // 这里是为了多个资源AB相互依赖时根据依赖表加载的资源是使用哪一个AB。
        // Asset1：Child1，Child2，Child3   >>得到ab1（Codegen刷新它的依赖表得到）
        // Asset2：Child1，Child2，Child3   >>得到ab2（当多个资源相同依赖时为了统一使用同一个ab，就需要在配置工具里把一个依赖设为main，其他的用相同的变量名指定到main）
        // 当加载Asset1和Asset2最后获得到的是同一个AB对象
        public string szMain;

        // 是否加密
        public byte nEncypted;
        // 本地资源
        public byte nLocal;
        // 外部资源
        public byte nExternal;
        // 资源版本
        public int nVer;
        // Windows平台：0[32位AB包] 1[64位AB包]
        public byte nSetupType;
    }
    #endregion

    #region IXNEVELAssetBundleMap表 序列化类
    [Serializable]
    public class ABMapInfo : BinDatabase
    {
        /// <summary>
        /// Target bundle that a source bundle name redirects to; TryGetABMapInfo returns it
        /// together with the offset.
        /// </summary>
        public int dstName;        // 目标资源名
        public uint offset;          // 偏移
    }
    #endregion

    #region AssetBundle压缩包信息数据结构 给微端使用
    [Serializable]
    public class MicroClientFileInfo : BinDatabase
    {
        // 名字 = RemoteFile::gencrc64_with(hash.c_str(), hash.size()),这个可以在生成MicroClient文件时动态产生
        public ulong fid;
        // 文件大小
        public int size;
        // 优先级 暂时为预览设计
        public int priority;
        // 文件Hash
        public string hash;
    }
    #endregion

    #region ResourceConfigManager 资源配置管理
    /// <summary>
    /// Shared table and lookup state; Create allocates it and Init loads it, and each returns early
    /// when the list parser already exists, so repeat calls do nothing.
    /// </summary>
    public class ResourceConfigManager : Singleton<ResourceConfigManager>
    {
        /// <summary>
        /// Names of bundles whose nEncypted equals 1, rebuilt from the list table on each load.
        /// </summary>
        public HashSet<int> m_EncryptsAssetBundles { get; private set; }
        /// <summary>
        /// Maps a bundle name to its non-empty szMain, so bundles that share dependencies resolve
        /// to one main entry.
        /// </summary>
        public Dictionary<int, string> m_MainAssetMaps { get; private set; }
        /// <summary>
        /// Keyed by level number, and only OnSchemeLoad_BlockMapFile fills it; the level queries
        /// read it and return defaults while it is empty.
        /// </summary>
        private Dictionary<int, BlockMapInfo> m_BlockMapFile;


        #region bin ab数据管理
        private BinParser m_AssetBundleListBin;                     // bin文件管理器 AssetBundleList
        private BinParser m_ABMapBin;                               // bin文件管理器 IXNEVELAssetBundleMap
        // 配置文件
        private List<string> m_strList;
        /// <summary>
        /// Scratch list that GetBlockDownloadFileName splits in step with m_strList. Both lists are
        /// cleared before use and hold nothing between calls.
        /// </summary>
        private List<string> m_TempstrList;
        /// <summary>
        /// These constants are bare file names joined under the full data path; Init opens files
        /// "1" and "3".
        /// </summary>
        public const string ABDataFileName = "0";
        public const string AssetBundleListFileName = "1";
        public const string AssetBundleListAddFileName = "2";        // 名字必须是2
        public const string ABMapFileName = "3";
        public const string AssetBundleListBuiltInFileName = "4";
        #endregion

        #region 资源目录更新
        public const string GameConfigFileName = "ProductConfig.ini";
        public static readonly string[] m_AssetFileName = {
            GameConfigFileName,
            ABDataFileName,
            AssetBundleListFileName
        };
        public static readonly string[] m_FixedFileName = {
            "updatescheme.xml"
        };
        public static readonly string[] m_RequiredDllNames ={
            "Assembly-CSharp",
            "Base",
            "Common",
            "Client",
            "Controller",
            "UI",
            "Render",
            "Boot",
        };
        public const int DllOriginationIndex = 50;
        #endregion

        private bool m_bReloadSucc;
        /// <summary>
        /// Allocates collections only; m_AssetBundleListBin stays null until Init, so calling
        /// Create again before Init reallocates and drops earlier contents.
        /// </summary>
        public bool Create()
        {
            if (m_AssetBundleListBin != null) return true;
            m_EncryptsAssetBundles = new HashSet<int>();
            m_MainAssetMaps = new Dictionary<int, string>();
            m_BlockMapFile = new Dictionary<int, BlockMapInfo>();
            m_strList = new List<string>();
            m_TempstrList = new List<string>();
            m_bReloadSucc = false;
            return true;
        }

        /// <summary>
        /// Builds both parser paths from the same full-path root as "{root}/1" and "{root}/3", then
        /// reads them at once.
        /// </summary>
        public void Init()
        {
            if (m_AssetBundleListBin != null) return;

            string file_name = string.Empty;
            //AssetBundleList
            CPath AssetBundleListBinPath = new CPath("");
            CPath.ToggleFullPath(ref AssetBundleListBinPath);
            file_name = string.Format("{0}/{1}", AssetBundleListBinPath.str, AssetBundleListFileName);
            m_AssetBundleListBin = new BinParser(file_name);

            //ABMapBin
            file_name = string.Format("{0}/{1}", AssetBundleListBinPath.str, ABMapFileName);
            m_ABMapBin = new BinParser(file_name);
            InitAssetBundleList();
        }

        public void Release()
        {
            ClearAll();
        }

        private void InitAssetBundleList()
        {
            // Reads the table before enumerating it, so the derived sets always reflect the file
            // currently on disk.
            m_AssetBundleListBin.ReadBin();
            Dictionary<int, BinDatabase> pAssetBundleListBin = m_AssetBundleListBin.GetAllData();
            foreach (var item in pAssetBundleListBin)
            {
                var current = (AssetBundleListInfo)item.Value;
                // A byte of 1 means encrypted; any other value leaves the bundle out.
                if (current.nEncypted.Equals((byte)1))
                {
                    m_EncryptsAssetBundles.Add(current.szName);
                }

                if (!string.IsNullOrEmpty(current.szMain))
                {
                    // Dictionary.Add throws on a repeated key, which is why ReloadAssetBundleInfo
                    // clears this map before it calls here again.
                    m_MainAssetMaps.Add(current.szName, current.szMain);
                }
            }

            m_ABMapBin.ReadBin();
        }

        public void InitMpk()
        {
            string szResPath = string.Empty;

            string group_name = string.Empty;
            CPath AssetBundleListBinPath = new CPath("");
            CPath.ToggleFullPath(ref AssetBundleListBinPath);
            szResPath = string.Format("{0}{1}", AssetBundleListBinPath.str, szResPath);
        }

        public bool GetReloadSucc()
        {
            return m_bReloadSucc;
        }

        /// <summary>
        /// Coroutine: it empties the derived sets, re-reads the list table, waits for
        /// GResources.Reset to finish, and only then raises the flag that GetReloadSucc reports.
        /// </summary>
        public IEnumerator ReloadAssetBundleInfo()
        {
            m_EncryptsAssetBundles.Clear();
            m_MainAssetMaps.Clear();
            InitAssetBundleList();
            yield return GResources.Reset();
            m_bReloadSucc = true;
        }

        /// <summary>
        /// Empties the list table and both derived sets. The block map and the ABMap parser are
        /// left as they are.
        /// </summary>
        public void ClearAll()
        {
            m_AssetBundleListBin.ClearAll();
            m_EncryptsAssetBundles.Clear();
            m_MainAssetMaps.Clear();
        }

        #region AssetBundleList
        public bool WriteAssetBundleListBin()
        {
            return m_AssetBundleListBin.WriteBin();
        }
        public List<int> GetAssetBundleList()
        {
            return m_AssetBundleListBin.GetDatas();
        }

        public AssetBundleListInfo GetAssetBundleListData(int szName)
        {
            if (m_AssetBundleListBin == null) return null;
            BinDatabase data = m_AssetBundleListBin.GetData(szName);
            if (data == null) return null;
            return data as AssetBundleListInfo;
        }

        public bool AddAssetBundleListData(AssetBundleListInfo info)
        {
            return m_AssetBundleListBin.AddData(info);
        }

        public bool RemoveAssetBundleListData(int szName)
        {
            return m_AssetBundleListBin.RemoveData(szName);
        }
        #endregion

        #region ABMap
        /// <summary>
        /// On a miss the outputs fall back to the input name and offset 0, so callers can use them
        /// unchanged whether or not a mapping exists.
        /// </summary>
        public bool TryGetABMapInfo(int szName, out int dstName, out uint offset)
        {
            if (m_ABMapBin != null)
            {
                ABMapInfo data = m_ABMapBin.GetData(szName) as ABMapInfo;
                if (data != null)
                {
                    dstName = (data.dstName);
                    offset = data.offset;
                    return true;
                }
            }
            dstName = szName;
            offset = 0;
            return false;
        }
        #endregion

        #region 地图配置文件

        private void InitBlockMapFilet(string szPath)
        {
            bool bSucc = OnSchemeLoad_BlockMapFile(szPath);
            if (!bSucc)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + szPath);
            }
        }

        /// <summary>
        /// Returns true even when the file is missing or rows are rejected; bad rows are only
        /// logged or skipped.
        /// </summary>
        public bool OnSchemeLoad_BlockMapFile(string strFileName)
        {
            if (File.Exists(strFileName))
            {
                using (StreamReader sr = new StreamReader(strFileName))
                {
                    string strAutoInfo = sr.ReadToEnd();
                    // Splitting on both CR and LF with empty entries removed also drops blank
                    // lines, so CRLF and LF files give the same rows.
                    string[] strAutoContent = strAutoInfo.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    string[] tmpStr;

                    // Starts at 1 to skip the header row.
                    for (int i = 1; i < strAutoContent.Length; ++i)
                    {
                        tmpStr = strAutoContent[i].Split(',');
                        // Each row needs exactly five comma fields: level, mpk list, premise mpk
                        // list, config index list and config list.
                        if (tmpStr.Length != 5)
                        {
                            TRACE.ErrorLn("CBlockDownloadController  OnSchemeLoad_SceneBlockMapFile:tmpStr.Length!=5");
                            continue;
                        }

                        // Rows with an empty level, mpk list or config list are dropped silently.
                        // The premise and index fields may be empty.
                        if (string.IsNullOrEmpty(tmpStr[0]) ||
                            string.IsNullOrEmpty(tmpStr[1]) ||
                            string.IsNullOrEmpty(tmpStr[4]))
                            continue;

                        BlockMapInfo info;
                        info = new BlockMapInfo();

                        // A level that fails to parse becomes 0, because TryParse writes 0 on
                        // failure.
                        int.TryParse(tmpStr[0], out info.nLevel);
                        info.szMpk = tmpStr[1];
                        info.szPremiseMpk = (tmpStr[2]);
                        info.szConfigIndex = tmpStr[3];
                        info.szConfig = tmpStr[4];

                        // A later row with the same level overwrites the earlier one.
                        m_BlockMapFile[info.nLevel] = info;
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Picks a row level, splits its mpk list on ";", and reports false as soon as one entry
        /// has no AssetBundleList record.
        /// </summary>
        public bool GetResourceReady(int nLevel)
        {
            int preLevel = 0;

            // Takes the last key ≤ nLevel in enumeration order and stops once a key equals nLevel.
            // Example: keys inserted as 10, 20, 30 with nLevel 25: 10 is taken, then 20, and 30 is
            // skipped, so the result is 20.
            foreach (var item in m_BlockMapFile)
            {
                if (item.Key <= nLevel && preLevel < nLevel)
                {
                    preLevel = item.Key;
                }
            }
            BlockMapInfo pBlockInfo;
            // When no key qualifies, preLevel stays 0; without a level-0 row the level counts as
            // ready.
            if (!m_BlockMapFile.TryGetValue(preLevel, out pBlockInfo)) return true;
            string szMpks = pBlockInfo.szMpk;
            m_strList.Clear();
            Api.split(ref m_strList, szMpks, ";");
            for (int i = 0; i < m_strList.Count; ++i)
            {
                if (string.IsNullOrEmpty(m_strList[i])) continue;
                // int.Parse throws on a non-numeric entry; the mpk names are expected to be
                // integer bundle ids.
                var info = GetAssetBundleListData(int.Parse(m_strList[i]));
                if (info == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///  @Desc: 获取地图配置
        /// </summary>
        /// <param name="nLevel">地图ID</param>
        public BlockMapInfo? GetResourceInfo(int nLevel)
        {
            // Same level selection as GetResourceReady; returns null instead of a default when no
            // row matches.
            int preLevel = 0;

            foreach (var item in m_BlockMapFile)
            {
                if (item.Key <= nLevel && preLevel < nLevel)
                {
                    preLevel = item.Key;
                }
            }
            BlockMapInfo pBlockInfo;
            if (m_BlockMapFile.TryGetValue(preLevel, out pBlockInfo))
            {
                return pBlockInfo;
            }
            return null;
        }
        /// <summary>
        /// @Desc: 获取当前关卡下载资源的mpk
        /// </summary>
        /// <param name="nLevel">地图ID</param>
        public string GetBlockDownloadFileName(int nLevel)
        {
            // Walks the premise list and index list in parallel. At the first premise bundle
            // missing from the list table, its index picks an entry in the config list. Example:
            // premise "101;102", index "0;1", config "a;b", with 102 missing, gives index 1 and
            // returns "b". If every premise is present, the index stays 0 and the first config is
            // returned.
            int nCurrentIndex = 0;
            int preLevel = 0;
            foreach (var item in m_BlockMapFile)
            {
                if (item.Key <= nLevel && preLevel < nLevel)
                {
                    preLevel = item.Key;
                }
            }
            BlockMapInfo pBlockInfo;
            if (m_BlockMapFile.TryGetValue(preLevel, out pBlockInfo))
            {
                string szPremiseMpks = pBlockInfo.szPremiseMpk;
                string szIndex = pBlockInfo.szConfigIndex;
                string szConfig = pBlockInfo.szConfig;


                m_strList.Clear();
                m_TempstrList.Clear();
                Api.split(ref m_strList, szPremiseMpks, ";");
                Api.split(ref m_TempstrList, szIndex, ";");
                for (int i = 0; i < m_strList.Count; ++i)
                {
                    if (string.IsNullOrEmpty(m_strList[i])) continue;
                    if (GetAssetBundleListData(int.Parse(m_strList[i])) == null)
                    {
                        // An index that won't parse gives an empty name rather than a guess.
                        if (!int.TryParse(m_TempstrList[i], out nCurrentIndex))
                        {
                            return string.Empty;
                        }

                        break;
                    }
                }

                m_strList.Clear();
                Api.split(ref m_strList, szConfig, ";");
                // An index past the end of the config list also gives an empty string.
                if (m_strList.Count > 0 && nCurrentIndex >= m_strList.Count)
                {
                    return string.Empty;
                }
                else
                {
                    return m_strList[nCurrentIndex];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// @Desc: 复合X先担来进行多个Config的匹配
        /// </summary>
        public Dictionary<string, string> GetBlockConfig()
        {
            // Collects each distinct config name across all rows. Key and value are the same
            // string, so the dictionary works as a set.
            Dictionary<string, string> DicConfig = new Dictionary<string, string>();
            foreach (var item in m_BlockMapFile)
            {
                string szConfig = item.Value.szConfig;
                m_strList.Clear();
                Api.split(ref m_strList, szConfig, ";");
                for (int i = 0; i < m_strList.Count; ++i)
                {
                    if (!DicConfig.ContainsKey(m_strList[i]))
                    {
                        DicConfig[m_strList[i]] = m_strList[i];
                    }
                }
            }
            return DicConfig;
        }
        #endregion
    }
    #endregion

    #region AssetBundleCounter CDN资源下载记录
    /// <summary>
    /// One CSV row per recorded bundle. The constructor sets nLevel and nMap to 0 and stamps the
    /// local time.
    /// </summary>
    public struct SAssetBundleUseInfo
    {
        public int nName;
        public int nSync;
        public int nLevel;
        public int nMap;
        public string szTime;
        public SAssetBundleUseInfo(int name, bool sync)
        {
            nName = name;
            nSync = sync ? 1 : 0;
            nLevel = 0;
            nMap = 0;
            szTime = DateTime.Now.ToString("yyyy - MM - dd HH: mm:ss: ms");
        }
    }
    /// <summary>
    /// Rows build up in m_dataQueue and reach disk only through WriteRecord, which runs when the
    /// queue passes six items and on quit.
    /// </summary>
    public class AssetBundleCounter : MonoBehaviourEX<AssetBundleCounter>
    {
        /// <summary>
        /// Bundle names already recorded this session, so each name is logged once.
        /// </summary>
        private List<int> m_abLoadList;
        private Queue<SAssetBundleUseInfo> m_dataQueue = null;
        private StreamWriter m_pWriter = null;
        void Start()
        {
            WriteFileHead();
        }
        private void OnApplicationQuit()
        {
            WriteRecord();
            if (m_pWriter != null)
            {
                m_pWriter.Close();
                m_pWriter.Dispose();
            }
            m_dataQueue = null;
        }

        /// <summary>
        /// Does nothing until Start has opened the writer, so records added earlier stay queued
        /// until a later flush.
        /// </summary>
        private void WriteRecord()
        {
            if (m_pWriter == null || m_dataQueue == null) return;
            while (m_dataQueue.Count > 0)
            {
                var info = m_dataQueue.Dequeue();
                m_pWriter.WriteLine(info.nName + "," + info.nSync + "," + info.nLevel + "," + info.nMap + "," + info.szTime);
            }
            m_pWriter.Flush();
        }

        /// <summary>
        /// Builds a file name stamped to the second, such as
        /// AssetBundleLoadRecord03-14-09-30-05.csv, directly under the full data path.
        /// </summary>
        private void WriteFileHead()
        {
            CPath pCPath = new CPath("");
            CPath.ToggleFullPath(ref pCPath);
            string szRecordPath = string.Format("{0}/{1}{2}", pCPath.str, "AssetBundleLoadRecord" +DateTime.Now.ToString("MM-dd-HH-mm-ss"), ".csv");
            //清理缓存目录
            if (File.Exists(szRecordPath))
            {
                // A failed delete is only logged as a warning; File.Create below then truncates
                // any existing file.
                try
                {
                    File.Delete(szRecordPath);
                }
                catch (Exception e)
                {

                    TRACE.WarningLn(e.ToString());
                }
            }
            File.Create(szRecordPath).Dispose();
            
            // Append mode on the file just created, so the two header rows come first.
            m_pWriter = new StreamWriter(szRecordPath, true, Encoding.UTF8);

            // Two header rows, column names then column types, in the same layout as the other
            // comma-separated tables here.
            m_pWriter.WriteLine("ABName,LoadSync,Level,Map,Time");
            m_pWriter.WriteLine("int,int,int,int,string");
            m_pWriter.Flush();
        }

        public void AddABUseRecord(int abName,bool sync)
        {
            if (m_dataQueue == null)
            {
                m_dataQueue = new Queue<SAssetBundleUseInfo>();
            }
            // The first call creates the list and skips the Contains check, since an empty list
            // cannot hold a duplicate.
            if (m_abLoadList == null)
            {
                m_abLoadList = new List<int>();
            }
            else
            {
                if (m_abLoadList.Contains(abName))
                {
                    return;
                }
            }
            SAssetBundleUseInfo pInfo = new SAssetBundleUseInfo(abName, sync );
            m_dataQueue.Enqueue(pInfo);
            m_abLoadList.Add(abName);
            // Flushes on the seventh pending record, keeping file writes to batches.
            if (m_dataQueue.Count > 6)
            {
                WriteRecord();
            }
        }
    }
    #endregion
}
