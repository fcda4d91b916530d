using System;
using System.Collections;
using GLib.Common;
using UnityEngine;

namespace GLib.Tests.P003
{
    /// <summary>
    /// GResources' loader over the engine stand-in's Resources folder: an asynchronous load is
    /// done on the next frame.
    /// </summary>
    public class ResourcesLoader : IGAssetLoader
    {
        readonly MonoBehaviour m_Host;

        public ResourcesLoader(MonoBehaviour host)
        {
            m_Host = host;
        }

        public T Load<T>(string path) where T : UnityEngine.Object { return Resources.Load<T>(path); }

        public GAssetRequest<T> LoadAsync<T>(string path, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            GAssetRequest<T> req = new GAssetRequest<T>();
            m_Host.StartCoroutine(LoadNextFrame(req, path));
            return req;
        }

        IEnumerator LoadNextFrame<T>(GAssetRequest<T> req, string path) where T : UnityEngine.Object
        {
            yield return null;
            req.asset = Resources.Load<T>(path);
            req.isDone = true;
        }

        public void LoadAsync<T>(string path, GAssetLoadRunnable<T>.OnAssetLoaded callBack, RunnablePriority priority = RunnablePriority.Default, bool canCancel = true) where T : UnityEngine.Object
        {
            callBack(path, Resources.Load<T>(path));
        }

        public bool Exists(string path) { return Resources.Load<UnityEngine.Object>(path) != null; }
        public IEnumerator Init() { yield break; }
        public IEnumerator Reset() { yield break; }
        public void InitSync() { }
        public void UnLoad(string path, bool unloadImmediately = false) { }
        public void MarkDontNeedLoadAgain(string path) { }
        public void UnloadUnusedAssets() { }
        public void AddGarbagePressure(float weight = 1f) { }
        public void CancelAllAsyncLoad() { }
        public void ReleaseCache(string path) { }
        public void ClearCaches() { }
        public void OnAssetsDataChanged() { }
        public void DebugCheck() { }
        public void ShowAllRetainedAssets() { }
        public void TakeSnapShot() { }
        public void ShowChangeFromLastSnapShot() { }
        public void ForceUnLoadAssetBundle(int assetBundle) { }
    }

    /// <summary>
    /// One game and one UI root for the test run (UIManager, the UI helper, the command handlers and
    /// the pools are singletons subscribed to that game's events), with an empty UI config as a file
    /// in a Resources folder.
    /// </summary>
    public static class P003Ui
    {
        static TestGame s_Game;
        static TempDir s_Resources;

        public static TestGame Install()
        {
            if (s_Game == null)
            {
                s_Game = TestGame.Install();
                s_Game.Tables = new TestTables();
                s_Resources = new TempDir();
                Resource("Config/UI/UIAsyncConfig.asset",
                    @"{ ""type"": ""UIWindowsModelConfig"", ""fields"": { ""WindowsModelConfig"": [] } }");
                Environment.SetEnvironmentVariable("UNITY_RESOURCES", s_Resources.Dir);

                GameObject root = new GameObject("UIRoot");
                s_Game.GlobalTransform = root.transform;
                GResources.InitSync(new ResourcesLoader(root.AddComponent<GSpawnPool>()), root);
                GameObject container = new GameObject("Windows");
                container.transform.SetParent(root.transform);
                Build<UIManager>(root, m => m.windowsContainer = container);
                Build<GLib.UI.UIHelper>(root, h => h.defaultRoot = container.transform);
                new GLib.UI.CUILoader().Create();
            }
            GlobalGame.SetGame(s_Game);
            // The modules and tables an earlier test set go again.
            s_Game.TimerManager = null;
            s_Game.GameSDK = null;
            s_Game.ToolMgr = null;
            s_Game.Tables.Tool = null;
            s_Game.Tables.EntityInfo = null;
            s_Game.Tables.ProcessIntrod = null;
            s_Game.Tables.UIText = null;
            s_Game.Tables.Language.Clear();
            s_Game.Tables.Questions.Clear();
            s_Game.Tables.Options.Clear();
            Singleton<LanguageData>.Instance.SetLanguageState(LanguageState.Chinese);
            return s_Game;
        }

        /// <summary>
        /// Writes a file of the Resources folder.
        /// </summary>
        public static void Resource(string path, string text)
        {
            s_Resources.Write(path, text);
        }

        /// <summary>
        /// Adds the component to the object with its fields set before Awake runs, as a prefab's
        /// serialized fields are.
        /// </summary>
        static T Build<T>(GameObject go, Action<T> setFields) where T : Component
        {
            go.SetActive(false);
            T component = go.AddComponent<T>();
            setFields(component);
            go.SetActive(true);
            return component;
        }
    }
}
