/*
 * Queues scene-load requests and works through them one at a time in a coroutine that Create
 * starts and that polls the queue every 0.03 seconds. For each request it decides whether a real
 * load is needed. If so, it clears pool caches, unloads the previous scene's asset, loads the new
 * scene asset and then the Unity scene asynchronously, and reports progress through engine events.
 * OnStart, OnProgress and OnFinish refill reused event objects and fire them through GHelp;
 * OnStart also switches the map's background music through SoundUtil. m_lastSceneData is replaced
 * only after a request finishes, so it is the reference for both the reload check and the unload
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GLib.Common;
using GLib.Render.Scene;

namespace GLib.Render.Scene
{
    /// <summary>
    /// Create must run before any request is processed, because it sets Instance, builds the event
    /// objects and starts the loading coroutine; LoadScene only enqueues.
    /// </summary>
    public class SceneManager : MonoBehaviour
    {
        //////////////////////////////////////////////////////////////////////
        public class SceneData
        {
            public string strSceneName = "";
            public uint nMapID = 0;
            public Vector3 vPosition = Vector3.zero;
            /// <summary>
            /// When true, the scene is loaded again even if its name matches the last finished
            /// load.
            /// </summary>
            public bool bReloadIfAlreadyLoad = true;
            /// <summary>
            /// Holds the last value passed to OnProgress, in the 0 to 1 range the coroutine uses.
            /// </summary>
            public float nProgress = 0;
            public string nLayoutID;
            public string nPanGuID;

            public SceneData()
            {
            }

            public SceneData(string sceneName, uint mapId, Vector3 position, string panguId, string layoutId, bool reloadIfAlreadyLoad)
            {
                strSceneName = sceneName;
                nMapID = mapId;
                vPosition = position;
                bReloadIfAlreadyLoad = reloadIfAlreadyLoad;
                nProgress = 0;
                nPanGuID = panguId;
                nLayoutID = layoutId;
            }
        }

        /// <summary>
        /// Set by Create and cleared by Release.
        /// </summary>
        public static SceneManager Instance;
        private SceneChangeControl m_sceneControl = null;

        //地图加载控制
        Queue<SceneData> m_listLoad = new Queue<SceneData>();
        SceneData m_curSceneData = new SceneData();
        SceneData m_lastSceneData = new SceneData();
        SceneData m_mainSceneData = new SceneData();
        /// <summary>
        /// These three event objects are created once and refilled on every fire, so their fields
        /// reflect the most recent call.
        /// </summary>
        SEventSceneLoadProgress m_objProgress;
        SEventSceneLoadFinish m_objFinish;
        SEventSceneLoadStart m_objStart;
        AsyncOperation m_AsyncOperation = null;

        //定时器
        const float LoadSceneTimeOut = 3f;
        const float LoadBlockTimeOut = 15f;

        public uint CurSceneID { get { return m_curSceneData.nMapID; } }
        public string CurSceneName { get { return m_curSceneData.strSceneName; } }

        public string CurLayoutID
        {
            get { return m_curSceneData.nLayoutID; }
        }

        public string CurPanGuID
        {
            get { return m_curSceneData.nPanGuID; }
        }

        /// <summary>
        /// Rejects an empty name with a logged error and returns false; a null name throws at the
        /// Length check. Otherwise it only enqueues, and the load itself happens later on the
        /// coroutine.
        /// </summary>
        public bool LoadScene(string sceneName, uint mapID, Vector3 position, string panguID, string layoutID, bool reloadIfAlreadyLoad = true)
        {
            if (sceneName.Length <= 0)
            {
                TRACE.ErrorLn("LoadScene failed! sceneName.Length <= 0. mapID = " + mapID.ToString());
                return false;
            }
            m_listLoad.Enqueue(new SceneData(sceneName, mapID, position, panguID, layoutID, reloadIfAlreadyLoad));
            return true;
        }

        public void Create()
        {
            Instance = this;

            m_objProgress = new SEventSceneLoadProgress();
            m_objFinish = new SEventSceneLoadFinish();
            m_objStart = new SEventSceneLoadStart();
            m_sceneControl = new SceneChangeControl();
            m_sceneControl.Create();
            StartCoroutine(DirectLoadSceneEnumerator());
        }


        public void Release()
        {
            Instance = null;
            m_sceneControl.Release();
        }

        /// <summary>
        /// Each pass waits 0.03 seconds and takes at most one request, so requests are handled
        /// strictly one after another.
        /// </summary>
        IEnumerator DirectLoadSceneEnumerator()
        {
            while (true)
            {
                yield return timeInterval;
                if (0 < m_listLoad.Count)
                {
                    m_curSceneData = m_listLoad.Dequeue();
                    //冒出一个提示消息                    
                    OnTipsMessage();

                    // Example: the last scene is "A". A request for "A" with reload false gives
                    // false and goes straight to the finishing events. A request for "B", or any
                    // request with reload true, gives true.
                    bool needLoadLevel = m_curSceneData.bReloadIfAlreadyLoad || m_curSceneData.strSceneName != m_lastSceneData.strSceneName;
                    // Reported progress goes 0.1 after dequeue, 0.1 to 0.4 during the async load,
                    // then 0.99 and finally 1, with frame yields between steps.
                    this.OnProgress(0.1f);
                    yield return null;
                    
                    if (needLoadLevel)
                    {
                        if (AdorningManager.Instance != null)
                        {
                        }
                        // Caches are cleared before the previous scene asset is released. The
                        // release runs only when a previous scene name exists.
                        GSpawnPool.Instance.ClearAllCachesUnNeed(true);
                        yield return null;
                        if (!string.IsNullOrEmpty(m_lastSceneData.strSceneName))
                        {
                            // Scene assets are addressed as Scene/{name}/{name}, the same pattern
                            // used for the new scene below.
                            string lastSceneAssetPath = string.Format("Scene/{0}/{1}", m_lastSceneData.strSceneName, m_lastSceneData.strSceneName);
                            GResources.UnLoad(lastSceneAssetPath, false);
                            GResources.UnloadUnusedAssets();
                        }
                        // The load stalls for as long as the pool's debugMode stays true.
                        while (GSpawnPool.Instance.debugMode)
                        {
                            yield return null;
                        }
                        // OnStart fires only on this branch, so a skipped load sends no start
                        // event and changes no music.
                        OnStart(needLoadLevel);

                        //潘顾加载地图
                        Application.backgroundLoadingPriority = ThreadPriority.High;
                        string sceneAssetPath = string.Format("Scene/{0}/{1}", m_curSceneData.strSceneName, m_curSceneData.strSceneName);
                        // The scene asset request completes before the Unity scene is loaded, and
                        // it is recycled whichever branch follows.
                        GAssetRequest<GameObject> req = GResources.LoadAsync<GameObject>(sceneAssetPath, RunnablePriority.Default, true);
                        yield return req;
                        // A scene that cannot be loaded is logged and skipped. Progress still
                        // reaches 1 and the finish event still fires.
                        if (Application.CanStreamedLevelBeLoaded(m_curSceneData.strSceneName))
                        {
                            m_AsyncOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(m_curSceneData.strSceneName);
                            while (!m_AsyncOperation.isDone)
                            {
                                // Maps async progress into the 0.1 to 0.4 range. For example,
                                // progress 0.5 reports 0.1 + 0.3 × 0.5 = 0.25.
                                OnProgress(0.1f + 0.3f * m_AsyncOperation.progress);
                                yield return null;
                            }
                        }
                        else
                        {
                            TRACE.ErrorLn("scene:" + m_curSceneData.strSceneName + " can not be loaded due to that is not in level setting");
                        }
                        req.Recycle();

                        OnProgress(0.99f);

                        // Background loading priority is raised only for the load and is set back
                        // to Normal here.
                        Application.backgroundLoadingPriority = ThreadPriority.Normal;
                        yield return null;
                        GResources.ReleaseCache(sceneAssetPath);
                        yield return null;
                        // Time scale is forced back to 1 after every real load.
                        Time.timeScale = 1;
                        OnProgress(1);
                        yield return null;
                    }
                    // Reached on both branches, so listeners always get a final progress of 1 and
                    // a finish event for each request.
                    OnProgress(1);
                    OnFinish();
                    // Only now does this request become the last one that the next reload check
                    // and unload compare against.
                    m_lastSceneData = m_curSceneData;
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Fires the load-start event with map, name and reload flag, then starts the new map's
        /// background music.
        /// </summary>
        void OnStart(bool needLoadLevel)
        {
            m_objStart.nMapId = m_curSceneData.nMapID;
            m_objStart.strSceneName = m_curSceneData.strSceneName;
            m_objStart.needLoadLevel = needLoadLevel;
            GHelp.FireExecute((ushort)ESystemEvent.SCENE_LoadStart, (byte)EventType.NOTICE, 0, m_objStart);

            SoundUtil.PlaySceneBgMusic((int)m_curSceneData.nMapID);

            // The logo window opens only when the new scene is named "1" or "2" and the last
            // finished scene name is still its initial empty value, which holds until the first
            // load completes.
            if(m_curSceneData.strSceneName.Equals("1")||m_curSceneData.strSceneName.Equals("2"))
            {
                if(m_lastSceneData.strSceneName.Equals(""))
                {
                    GHelp.LogoWindow();
                }
            }
        }

        /// <summary>
        /// On every finished request, fires the login-logo event with no payload before the
        /// load-finish event.
        /// </summary>
        void OnFinish()
        {
            m_objFinish.nMapId = m_curSceneData.nMapID;
            m_objFinish.strSceneName = m_curSceneData.strSceneName;
            GHelp.FireExecute((ushort)ESystemEvent.SHOW_LoginLogo, (byte)EventType.NOTICE, 0, null);
            GHelp.FireExecute((ushort)ESystemEvent.SCENE_LoadFinish, (byte)EventType.NOTICE, 0, m_objFinish);
        }

        /// <summary>
        /// Also refreshes the start object's map and name, keeping it in step with the current
        /// request.
        /// </summary>
        void OnProgress(float progress)
        {
            m_curSceneData.nProgress = progress;
            m_objStart.nMapId = m_curSceneData.nMapID;
            m_objStart.strSceneName = m_curSceneData.strSceneName;
            m_objProgress.nProgress = m_curSceneData.nProgress;
            m_objProgress.strSceneName = m_curSceneData.strSceneName;
            m_objProgress.nMapId = m_curSceneData.nMapID;
            GHelp.FireExecute((ushort)ESystemEvent.SCENE_LoadProgress, (byte)EventType.NOTICE, 0, m_objProgress);
        }


        void OnTipsMessage()
        {
            GHelp.FireExecute((ushort)ESystemEvent.SHOW_TIPSMESSAGE, (byte)EventType.NOTICE, 0, null);
        }

        public void StartSceneEffect(int effectID, bool fade)
        {
        }

        public void AddSceneEffectTriggerCount(int cumulate)
        {
        }

        public void CloseSceneEffect(int effectID)
        {
        }

        /// <summary>
        /// One wait object reused by every pass of the loading coroutine.
        /// </summary>
        readonly WaitForSeconds timeInterval = new WaitForSeconds(0.03f);
        void Update()
        {
        }
    } //end class
}
//end namespace
