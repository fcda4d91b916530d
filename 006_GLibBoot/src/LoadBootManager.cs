/*
 * A boot-time MonoBehaviour that prepares resources and global settings before the rest of the
 * game runs. Awake sets platform flags, creates the HTTP singleton, keeps this object across scene
 * loads and starts __LoadGameManager. That coroutine copies the listed asset files from the
 * internal to the external asset-bundle root, opens the product ini, registers the copied bundles
 * with ResourceConfigManager and initialises GResources. It then instantiates the manager prefab
 * under this object and pushes server addresses, cluster, release version and language from the
 * ini into GHelp. Each step waits for the one before it, since the coroutine yields on the copy
 * and on GResources.Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GLib.Common;
using UnityEngine;

namespace GLib.Boot
{
    public class LoadBootManager : MonoBehaviourEX<LoadBootManager>
    {
        /// <summary>
        /// Resource path of the manager prefab, loaded through GResources once GResources is
        /// initialised.
        /// </summary>
        static readonly string _LOAD_GAMEMANAGER_PATH = "Prefab/Boot/_Manager";
        LanguageState G_NowLanguage;
       
        /// <summary>
        /// Public fields are set in the Unity inspector. m_LoadMode selects how GResources loads
        /// assets, and m_platform and m_useSocket are pushed to GHelp at the start of Awake.
        /// </summary>
        public LoadMode m_LoadMode = LoadMode.ModeAssetBundle;
        public ArtsCrafts G_ArtsCrafts = ArtsCrafts.ART_TEST;
        public SystemPlatform m_platform = SystemPlatform.PC;
        public bool m_useSocket = true;


        private string m_tempP = "";
        private string m_tempWebIp = "";
        private string m_tempVMWebIp = "";
        private string m_tempOSSWebIp = "";
        private string m_sceneServerNode = "";   //核心服务节点名 （临时方案，在客户端确认，请统一规范。）
        private string m_sceneVMServerNode = "";   //核心服务节点名 （临时方案，在客户端确认，请统一规范。）
        private string m_LoadWebUrl = "";
        private string m_clusterName = "";
        private int m_releaseVer = 0;
        private string m_courseServerApi = "";
        private string m_sceneServerApi = "";
        private string m_loginServerApi = "";


        /// <summary>
        /// Names of files the copy step handled, whether or not the copy succeeded; InitAB
        /// registers those that are numeric.
        /// </summary>
        List<string> m_szInitFileName;
        /// <summary>
        /// Files still to copy; LoadAssets fills it and CopyFile clears it.
        /// </summary>
        List<string> m_szFileName;

        public DateTime m_StartDateTime;
        public DateTime m_CBootDateTime;
        public DateTime m_CGameDateTime;



        public override void Awake()
        {
            // Captured before any other setup, so it marks the start of boot.
            m_StartDateTime = DateTime.Now;

            base.Awake();
            ProductTime.Init();

            Api.Init();
            GHelp.SetSystemPlatform(m_platform);
            GHelp.SetUseSocket(m_useSocket);

            m_szInitFileName = new List<string>();
            m_szFileName = new List<string>();

            Singleton<CHttp>.Instance.Create(new CoroutinePoolExecutor(this), this);

            // Keeps this object, and the manager instantiated under it later, alive across scene
            // loads.
            DontDestroyOnLoad(gameObject);

            StartCoroutine(__LoadGameManager());
        }

        IEnumerator __LoadGameManager()
        {
            // LoadAssets only reads static name arrays, so it can run before the
            // ResourceConfigManager instance is created.
            LoadAssets();
            
            yield return CopyFile();
            
            Singleton<ProductIni>.Instance.Open();

            Singleton<ResourceConfigManager>.Instance.Create();
            Singleton<ResourceConfigManager>.Instance.Init();
            
            // InitAB must follow Create and Init because it reads and adds asset-bundle entries on
            // that manager.
            InitAB();

            yield return GResources.Init(GResourceHelp.GenAssetLoader(gameObject, m_LoadMode), gameObject, m_LoadMode);

            GameObject obj = GResources.Load<GameObject>(_LOAD_GAMEMANAGER_PATH);
            GameObject _gameObject = GameObject.Instantiate(obj);
            // Parenting under this object gives the manager the same DontDestroyOnLoad lifetime.
            _gameObject.transform.SetParent(gameObject.transform);

            #region Get Progect ini
            // Missing keys fall back to the given defaults: empty strings, pro for ClusterName and
            // 1 for ReleaseVer.
            m_tempP = Singleton<ProductIni>.Instance.GetString("ServerIP", "");
            m_tempWebIp = Singleton<ProductIni>.Instance.GetString("ServerWebIP", "");
            m_tempVMWebIp = Singleton<ProductIni>.Instance.GetString("VMServerWebIP", "");
            m_tempOSSWebIp = Singleton<ProductIni>.Instance.GetString("FileServerWebIP", "");
            m_sceneServerNode = Singleton<ProductIni>.Instance.GetString("ServerNode", "");
            m_sceneVMServerNode = Singleton<ProductIni>.Instance.GetString("vmServerNodeName", "");
            m_LoadWebUrl = Singleton<ProductIni>.Instance.GetString("loadWebUrl", "");
            m_clusterName = Singleton<ProductIni>.Instance.GetString("ClusterName", "pro");
            m_releaseVer = Singleton<ProductIni>.Instance.GetInt("ReleaseVer", 1);
            m_courseServerApi = Singleton<ProductIni>.Instance.GetString("CourseServerApi", "");
            m_sceneServerApi = Singleton<ProductIni>.Instance.GetString("SceneServerApi", "");
            m_loginServerApi = Singleton<ProductIni>.Instance.GetString("LoginServerApi", "");
            // Language is an integer string; a missing key or another value gives none.
            string lang = Singleton<ProductIni>.Instance.GetString("Language", "");
            G_NowLanguage = int.TryParse(lang, out int nLang) ? (LanguageState)nLang : LanguageState.none;
            #endregion

            #region Set Progect ini
            GHelp.SetTempIP(m_tempP);
            GHelp.SetWebApiUrl(WebURL.Courses, m_courseServerApi);
            GHelp.SetWebApiUrl(WebURL.Sceneservers, m_sceneServerApi);

            GHelp.SetWebApiUrl(WebURL.VMs, m_tempVMWebIp);
            GHelp.SetWebApiUrl(WebURL.OSSs, m_tempOSSWebIp);
            GHelp.SetDefaultWebUrl(m_tempWebIp);
            GHelp.SetServerSceneNode(m_sceneServerNode);
            GHelp.SetVMServerSceneNode(m_sceneVMServerNode);
            GHelp.SetLoadWebUrl(m_LoadWebUrl, true);
            GHelp.SetClusterName(m_clusterName);
            GHelp.SetReleaseVer(m_releaseVer);
            GHelp.SetLoginUrl(m_loginServerApi);

            GHelp.SetTechnology(G_ArtsCrafts);
            GHelp.SetLanguage(G_NowLanguage);
            #endregion
        }

        private void LoadAssets()
        {
            // Asset names are queued before fixed names, so they are copied in that order.
            for (int i = 0; i < ResourceConfigManager.m_AssetFileName.Length; i++)
            {
                m_szFileName.Add(ResourceConfigManager.m_AssetFileName[i]);
            }
            for (int i = 0; i < ResourceConfigManager.m_FixedFileName.Length; i++)
            {
                m_szFileName.Add(ResourceConfigManager.m_FixedFileName[i]);
            }
        }

        /// <summary>
        /// Copies each listed file from the internal asset-bundle root to the external one, one
        /// file per frame. It then records the current product version under Last/ProductVer and
        /// frees unused assets. Errors are only logged: a failed directory creation, read or write
        /// skips nothing else, and the file's name is added to m_szInitFileName before its read
        /// starts.
        /// </summary>
        IEnumerator CopyFile()
        {
            string szSrcFileName = string.Empty, szDesFileName = string.Empty;
            string nLastVer = Singleton<UpdateIni>.Instance.GetString("Last", "ProductVer", "");
            for (int i = 0; i < m_szFileName.Count; i++)
            {
                GetABPath(m_szFileName[i], ResUtil.Location.PERSISTENT, out szSrcFileName);
                GetABPath(m_szFileName[i], ResUtil.Location.EXTERNAL, out szDesFileName);

                m_szInitFileName.Add(m_szFileName[i]);
                // Example: a destination of R/ab/12 gives the directory R/ab, which is created if
                // missing.
                int nLastIndex = szDesFileName.LastIndexOf("/");
                string sz_Path = szDesFileName.Substring(0, nLastIndex);
                if (!Directory.Exists(sz_Path))
                {
                    try
                    {
                        Directory.CreateDirectory(sz_Path);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.Message);
                    }
                }
                // The coroutine resumes when the WWW read completes; an error string means the
                // file is skipped with a warning.
                using (WWW www = new WWW(szSrcFileName))
                {
                    yield return www;
                    if (string.IsNullOrEmpty(www.error))
                    {
                        try
                        {
                            File.WriteAllBytes(szDesFileName, www.bytes);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e.Message);
                        }
                    }
                    else
                    {
                        Debug.LogWarning(www.error + " :" + m_szFileName[i]);
                    }
                    www.Dispose();
                }
                // Waits a frame between files to spread the work.
                yield return null;
            }
            Singleton<UpdateIni>.Instance.SetString("Last", "ProductVer", ProductConfig.Version);
            m_szFileName.Clear();
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        /// <summary>
        /// Builds root/name with a forward slash, using the external root for EXTERNAL and the
        /// internal root for any other location. CopyFile relies on that slash to find the
        /// directory.
        /// </summary>
        private void GetABPath(string name, ResUtil.Location loc, out string sz_Path)
        {
            string pa;

            if (loc == ResUtil.Location.EXTERNAL)
            {
                pa = ResUtil.GetAssetBundleRootPathExternal();
            }
            else
            {
                pa = ResUtil.GetAssetBundleRootPathInternal();
            }

            sz_Path = string.Format("{0}/{1}", pa, name);
        }
        
        /// <summary>
        /// Registers each copied file whose name parses as an integer, reusing an existing entry or
        /// creating one, and resets it to version 0 with both locations PERSISTENT. Example: 12
        /// becomes an entry named 12, while a name containing letters is skipped.
        /// </summary>
        void InitAB()
        {
            for (int i = 0; i < m_szInitFileName.Count; i++)
            {
                int szAB = 0;
                if (!int.TryParse(m_szInitFileName[i], out szAB))
                    continue;
                AssetBundleListInfo sz_Info = Singleton<ResourceConfigManager>.Instance.GetAssetBundleListData(szAB);
                if (sz_Info == null)
                {
                    sz_Info = new AssetBundleListInfo();
                }
                sz_Info.szName = szAB;
                sz_Info.nVer = 0;
                sz_Info.nExternal = (int)ResUtil.Location.PERSISTENT;
                sz_Info.nLocal = (int)ResUtil.Location.PERSISTENT;
                Singleton<ResourceConfigManager>.Instance.AddAssetBundleListData(sz_Info);
            }
        }

        /// <summary>
        /// Switches the layout to vertical, forces portrait, and turns off auto-rotation to
        /// upside-down portrait and both landscape orientations.
        /// </summary>
        void CutScreenToPortrait()
        {
            GHelp.SetLayoutModel(LayoutModel.VerticalModel);
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.autorotateToPortrait = true;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
        }

        void OnDestroy()
        {
        }
    }
}
