/*
 * Runs map changes: OnUpdateFinish records a StageData per map id and starts LoadEnumerator as a
 * coroutine through GlobalGame. The coroutine fires stage-start and load-start events, sends the
 * load-scene command to the render proxy, waits for the scene-loaded flag, then sends the preload
 * command and waits for the preload flag or a 20-second timeout, and finally fires stage-end and
 * drops the entry. OnExecute, subscribed in Create and unsubscribed in Release, sets those flags
 * from finish events and turns progress events into a weighted overall value. Create must run
 * before a load, or the flags are never set and the scene wait does not end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace GLib.Common
{
    public class StageManager : Singleton<StageManager>, IEventExecuteSink
    {
        #region define
        /// <summary>
        /// Values are row indexes into m_arrProgressInfo; eMCount is the row count used by the
        /// loops.
        /// </summary>
        private enum StageType
        {
            eMMainUIHUD = 0,
            eMScene = 1,
            eMResourcePreload = 2,
            eMCount = 3,
        }

        /// <summary>
        /// One pending map change; bSceneLoaded and bResourcePreloaded are set by OnExecute and
        /// polled by LoadEnumerator.
        /// </summary>
        public class StageData
        {
            public string strSceneName;
            public UInt32 nMapID;
            public Vector3 vPosition;

            public bool bSceneLoaded;
            public bool bResourcePreloaded;

            public string nPanGuID;
            public string nLayoutID;

            /// <summary>
            /// Leaves nPanGuID and nLayoutID null.
            /// </summary>
            public StageData()
            {
                strSceneName = string.Empty;
                nMapID = 0;
                vPosition = Vector3.zero;
                bSceneLoaded = false;
                bResourcePreloaded = false;
            }

            public StageData(string sceneName,UInt32 mapid,Vector3 vec,string panguid,string layoutid)
            {
                strSceneName = sceneName;
                nMapID = mapid;
                vPosition = vec;
                bSceneLoaded = false;
                bResourcePreloaded = false;
                nPanGuID = panguid;
                nLayoutID = layoutid;
            }
        }
        #endregion

        #region field
        private float m_fCurProgress = 0;
        

        /// <summary>
        /// Each row is {done flag, weight in percent}, indexed by StageType; the weights 5, 80 and
        /// 15 add up to 100.
        /// </summary>
        private int[][] m_arrProgressInfo = new int[][]
        {
            new int[]{ 0,5},
            new int[]{ 0,80},
            new int[]{ 0,15},
        };

        /// <summary>
        /// At most one StageData per map id; OnUpdateFinish replaces an existing entry and
        /// LoadEnumerator removes its own entry when done.
        /// </summary>
        private Dictionary<UInt32, StageData> m_tableStageData = new Dictionary<uint, StageData>();
        const float ResourcePreloadTimeOut = 20.0f;

        //stage change effect id
        const Int32 StageChangeEffectID = 776;

        /// <summary>
        /// Set from each scene-load-finish event; OnStageStart compares the next scene name with
        /// it.
        /// </summary>
        string lastSceneName = string.Empty;

        /// <summary>
        /// Shared by OnStageStart and OnStageEnd; a stage starting while another is still loading
        /// overwrites it for both.
        /// </summary>
        bool showProgress;

        WaitForSeconds interval = new WaitForSeconds(0.03f);
        #endregion

        #region constructor and destructor
        public StageManager()
        {
        }
        #endregion

        /// <summary>
        /// Subscribes all six runtime-sourced events; both message and tips events share the
        /// description "StageManager::SceneLoadMessage".
        /// </summary>
        public bool Create()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_PROGRESS, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "StageManager::SceneLoadProgress");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_FINISH, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "StageManager::SceneLoadFinish");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_PROGRESS, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "StageManager::ResourcePreloadProgress");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_FINISH, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "StageManager::ResourcePreloadFinish");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_MESSAGE, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "StageManager::SceneLoadMessage");
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_TIPS, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, "StageManager::SceneLoadMessage");
            return true;
        }

        /// <summary>
        /// Clearing the table makes any coroutine still in the scene-load wait find no entry and
        /// end without firing stage-end.
        /// </summary>
        public void Release()
        {
            m_tableStageData.Clear();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_FINISH, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_PROGRESS, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_FINISH, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_PROGRESS, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_MESSAGE, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EventIdDefine.EVENT_ID_SC_LOAD_TIPS, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0);
        }


        /// <summary>
        /// Each case casts pContext to the type it expects, and a different type throws
        /// InvalidCastException; the preload-finish case unboxes to UInt32, so the context must be
        /// a boxed uint, not a boxed int.
        /// </summary>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EventIdDefine.EVENT_ID_SC_LOAD_PROGRESS:
                    {
                        SEventSceneLoadProgress data = (SEventSceneLoadProgress)pContext;
                        OnUpdateProgress(StageType.eMScene, data.nProgress);
                    }
                    break;
                case (ushort)EventIdDefine.EVENT_ID_SC_LOAD_FINISH:
                    {
                        SEventSceneLoadFinish data = (SEventSceneLoadFinish)pContext;
                        StageData sd = null;
                        // A finish for a map id with no entry is ignored, but lastSceneName is
                        // still updated.
                        if (m_tableStageData.TryGetValue(data.nMapId, out sd))
                        {
                            sd.bSceneLoaded = true;
                        }
                        lastSceneName = data.strSceneName;

                    }
                    break;
                case (ushort)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_PROGRESS:
                    {
                        SEventResourcePreLoadProgress data = (SEventResourcePreLoadProgress)pContext;
                        OnUpdateProgress(StageType.eMResourcePreload, data.nProgress);
                    }
                    break;
                case (ushort)EventIdDefine.EVENT_ID_PRELOAD_RESOURCE_FINISH:
                    {
                        // Unboxing requires the context to be exactly a boxed UInt32.
                        UInt32 mapid = (UInt32)pContext;
                        StageData sd = null;
                        if (m_tableStageData.TryGetValue(mapid, out sd))
                        {
                            sd.bResourcePreloaded = true;
                        }
                    }
                    break;
                case (ushort)EventIdDefine.EVENT_ID_SC_LOAD_MESSAGE:
                    {
                        SEventSceneLoadMessage data = (SEventSceneLoadMessage)pContext;
                        OnUpdateMessage(StageType.eMScene,data.strMessage);
                    }
                    break;
                case ((ushort)EventIdDefine.EVENT_ID_SC_LOAD_TIPS):
                    {
                        OnUpdateTips(StageType.eMScene);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ends at once if no entry exists for mapid; each step yields a frame before the next.
        /// </summary>
        IEnumerator LoadEnumerator(UInt32 mapid)
        {
            StageData stageData = null;
            if (m_tableStageData.TryGetValue(mapid, out stageData))
            {
                OnStageStart(stageData);
                yield return null;

                OnStageLoading(stageData);
                yield return null;

                gamelogic_LoadSceneInfo loadSceneInfo = GHelp.GetObjectItem<gamelogic_LoadSceneInfo>();
                loadSceneInfo.strSceneName = stageData.strSceneName;
                loadSceneInfo.nMapID = stageData.nMapID;
                loadSceneInfo.mPosition = stageData.vPosition;
                loadSceneInfo.nLayoutID = stageData.nLayoutID;
                loadSceneInfo.nPanGuID = stageData.nPanGuID;
                GlobalGame.Instance.RenderViewProxy.sendControllerCommand((int)RenderProxyOperations.RPOT_LoadScene, 0, "", loadSceneInfo);
                
                // This loop has no timeout. If the load-finish event for this map id never
                // arrives, the coroutine waits until its entry is replaced or removed.
                while (!stageData.bSceneLoaded)
                {
                    StageData curData = null;
                    // Stops if the entry was removed or replaced by a newer OnUpdateFinish for the
                    // same map, so the replaced stage never fires stage-end.
                    if (!m_tableStageData.TryGetValue(mapid, out curData) || curData != stageData)
                    {
                        yield break;
                    }
                    yield return null;
                }
                yield return null;

                gamelogic_PreloadResourceInfo preloadResourceInfo = GHelp.GetObjectItem<gamelogic_PreloadResourceInfo>();
                preloadResourceInfo.strSceneName = stageData.strSceneName;
                preloadResourceInfo.nMapID = stageData.nMapID;
                preloadResourceInfo.mPosition = stageData.vPosition;
                GlobalGame.Instance.RenderViewProxy.sendControllerCommand((int)RenderProxyOperations.RPOT_PreloadResource, 0, "", preloadResourceInfo);
                
                // Seconds of scaled frame time; the do-while always waits at least one frame, and
                // stage-end fires whether the flag was set or 20 seconds passed. This wait does
                // not check for a replaced entry.
                float timeResourcerPreload = 0;
                do
                {
                    yield return null;
                    timeResourcerPreload += Time.deltaTime;
                } while (!stageData.bResourcePreloaded&&timeResourcerPreload<ResourcePreloadTimeOut);
                yield return null;

                OnStageEnd(stageData);
                // The entry is removed only after the stage ends, and only if it is still this
                // coroutine's own StageData object.
                StageData endData = null;
                if (m_tableStageData.TryGetValue(stageData.nMapID, out endData) && endData == stageData)
                {
                    m_tableStageData.Remove(stageData.nMapID);
                }
            }
        }

        /// <summary>
        /// Fires EVENT_ID_SC_LOAD_START, reports the HUD phase as complete (progress 1, i.e. its
        /// full 5 percent), and asks the render proxy to preload the loading picture for this map.
        /// </summary>
        void OnStageLoading(StageData stageData)
        {
            SEventSenceLoadingData_C data = new SEventSenceLoadingData_C();
            data.nMapID = stageData.nMapID;
            GlobalGame.Instance.EventEngine.FireExecute((ushort)EventIdDefine.EVENT_ID_SC_LOAD_START, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, data);
            OnUpdateProgress(StageType.eMMainUIHUD,1f);

            //加载LoadingPic
            GlobalGame.Instance.RenderViewProxy.sendControllerCommand((int)RenderProxyOperations.RPOT_PreLoadLoadingPic, (int)stageData.nMapID, "");
            
        }

        /// <summary>
        /// With an empty scene name it logs and returns without firing stage-start and without
        /// changing showProgress; the coroutine still carries on with the load.
        /// </summary>
        void OnStageStart(StageData stageData)
        {
            if (string.IsNullOrEmpty(stageData.strSceneName))
            {
                TRACE.ErrorLn("String.IsNullOrEmpty(stageData.strSceneName) == true", null);
                return;
            }

            // Ordinal comparison; loading the scene already last loaded, e.g. another map id on
            // the same scene, hides the progress.
            showProgress = !stageData.strSceneName.Equals(lastSceneName, StringComparison.Ordinal);


            SEventStageStartData_C seed = new SEventStageStartData_C();
            seed.bShowProgress = showProgress;
            GlobalGame.Instance.EventEngine.FireExecute((ushort)EventIdDefine.EVENT_ID_STAGESTART, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, seed);

            if (showProgress)
            {
                OnStartProgress(stageData.nMapID);
            }
            else
            {

            }
        }

        void OnStageEnd(StageData stageData)
        {
            SEventSenceEndData_C data = new SEventSenceEndData_C();
            data.position = stageData.vPosition;
            data.nMapID = stageData.nMapID;
            GlobalGame.Instance.EventEngine.FireExecute((ushort)EventIdDefine.EVENT_ID_STAGEEND, (byte)EM_EventSourceType.ESOURCE_RUNTIME, 0, data);

            if (showProgress)
            {
                OnEndProgress(stageData.nMapID);
            }
        }

        /// <summary>
        /// Clears the overall value and every done flag; weights stay unchanged.
        /// </summary>
        void InitProgress()
        {
            m_fCurProgress = 0;
            for (int i = 0; i < (int)StageType.eMCount; ++i)
            {
                m_arrProgressInfo[i][0] = 0;
            }
        }
        void OnStartProgress(UInt32 mapid)
        {

            InitProgress();

        }

        /// <summary>
        /// Sums the weights of the other phases already marked, then adds this phase's weight times
        /// progress. Example: HUD marked (5) and scene progress 0.5 gives 0.05 + 0.80 * 0.5 = 0.45.
        /// A phase is marked on its first report, so it counts in full once a later phase reports.
        /// </summary>
        void OnUpdateProgress(StageType stageType, float progress)
        {
            m_fCurProgress = 0;
            m_arrProgressInfo[(int)stageType][0] = 0;

            float leftProgress = 0;
            for (int i = 0; i < (int)StageType.eMCount; ++i)
            {
                if (m_arrProgressInfo[i][0] == 1)
                {
                    leftProgress += m_arrProgressInfo[i][1] / 100.0f;
                }
            }
            m_arrProgressInfo[(int)stageType][0] = 1;
            float curprogress = m_arrProgressInfo[(int)stageType][1] / 100.0f * progress;

            m_fCurProgress = leftProgress + curprogress;
        }

        /// <summary>
        /// Tells the render side the loading screen is finished, then resets progress for the next
        /// stage.
        /// </summary>
        void OnEndProgress(UInt32 mapID)
        {
            GHelp.sendControllerCommand((int)RenderProxyOperations.RPOT_LoadingFinish, 0, "");
            InitProgress();
        }

        void OnUpdateMessage(StageType stageType, string szMessage)
        {

        }

        void OnUpdateTips(StageType stageType)
        {

        }
        
        /// <summary>
        /// A failed load leaves the table unchanged; a success replaces any entry for this map with
        /// a fresh StageData and starts a new coroutine, and the old coroutine exits when its scene
        /// wait sees the replacement.
        /// </summary>
        public void OnUpdateFinish(gamelogic_LoadSceneInfo data,bool bSucc)
        {
            if (!bSucc)
            {
                return;
            }

            if(m_tableStageData.ContainsKey(data.nMapID))
            {
                m_tableStageData.Remove(data.nMapID);
            }
            m_tableStageData.Add(data.nMapID, new StageData(data.strSceneName, data.nMapID, data.mPosition,data.nPanGuID,data.nLayoutID));
            GlobalGame.Instance.StartCoroutineEx(LoadEnumerator(data.nMapID));
        }


    }
} 
