/*
 * Adapts an ILoadTask to the runnable scheduler. OnExcute runs the task's DoTask and forwards the
 * asset with its path to an OnAssetLoaded callback, while OnCanceled reports null to that callback
 * instead. Either way the runnable returns itself to the GSpawnPool afterwards.
 */
using AssetBundleCreateRequest = UnityEngine.AssetBundleCreateRequest;
using AssetBundle = UnityEngine.AssetBundle;
using ResourceRequest = UnityEngine.ResourceRequest;
using YieldInstruction = UnityEngine.YieldInstruction;
using Object = UnityEngine.Object;
using System.Collections;


namespace GLib
{
    public class GAssetLoadRunnable<T> : IRunnable where T : Object
    {
        public delegate void OnAssetLoaded(string path, T asset);

        //是否可以中途取消
        public bool canCancel = true;

        private ILoadTask<T> m_AssetLoadTask;
        private OnAssetLoaded m_OnAssetLoaded;

        private string m_Path;//加载路径

        public void SetLoadTask(ILoadTask<T> loadTask)
        {
            m_AssetLoadTask = loadTask;
        }

        public void SetCallBack(string path, OnAssetLoaded callBack)
        {
            m_Path = path;
            this.m_OnAssetLoaded = callBack;
        }

        /// <summary>
        /// The nested DoTask recycles the load task itself, so only this runnable is recycled here.
        /// </summary>
        public IEnumerator OnExcute()
        {
            yield return m_AssetLoadTask.DoTask(callBack);

            //放回池
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<GAssetLoadRunnable<T>>(this);
        }

        //任务压入调度器，但尚未被开始执行情况下被取消
        //如果已经开始执行，不会进入到这个函数中
        public void OnCanceled()
        {
            // The cancel is passed on first so the load task releases its reference and its
            // loading mark, and a caller asking again loads anew.
            m_AssetLoadTask.OnCanceled();

            //执行回调
            if (m_OnAssetLoaded != null)
            {
                m_OnAssetLoaded(m_Path, null);
            }

            //放回池
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<GAssetLoadRunnable<T>>(this);
        }

        //是否可以取消
        public bool CanCancel()
        {
            return canCancel;
        }

        /// <summary>
        /// Clearing the delegate after the call keeps one load from running the callback twice, and
        /// stops the pooled runnable from holding on to it.
        /// </summary>
        void callBack(T asset)
        {
            if (m_OnAssetLoaded != null)
            {
                m_OnAssetLoaded(m_Path, asset);
            }
            m_OnAssetLoaded = null;
        }
    }
}
