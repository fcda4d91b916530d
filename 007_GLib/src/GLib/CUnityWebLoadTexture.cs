/*
 * Loads textures the way the audio loader loads clips: an image from a local file or URL is
 * fetched once per path, cached as a Texture2D and handed to every caller that asked while it was
 * loading. m_textures maps each path to its texture, with null standing for a load still running,
 * and m_waits holds the callbacks queued for such paths. LoadFileTexture answers at once from the
 * cache, queues behind a running load, or adds the placeholder, queues the callback and starts
 * LoadTexture on the shared holder. A failed load passes null to the callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib
{
    public class CUnityWebLoadTexture : Singleton<CUnityWebLoadTexture>
    {

        private CoroutineHolder m_holder;
        private Dictionary<string, List<System.Action<Texture2D>>> m_waits;
        private Dictionary<string,Texture2D> m_textures;
        public CUnityWebLoadTexture()
        {
            m_holder = MonoBehaviourEX<CoroutineHolderManager>.Instance.GetGlobalCoroutineHolder("Loadtexture");

            m_waits = new Dictionary<string, List<System.Action<Texture2D>>>();
            m_textures = new Dictionary<string, Texture2D>();
        }

        public void LoadFileTexture(string path, System.Action<Texture2D> call)
        {
            // A cached texture is delivered synchronously, a null entry queues the callback, and a
            // missing key starts a new load.
            if (m_textures.ContainsKey(path))
            {

                Texture2D _payTexture= null ;
                m_textures.TryGetValue(path, out _payTexture);
                if (_payTexture == null)
                {
                    AppendWait(path, call);
                }
                else
                {
                    call.Invoke(_payTexture);
                }
            }
            else
            {
                m_textures.Add(path, null);
                AppendWait(path, call);
                m_holder.StartCoroutine(LoadTexture(path));
            }
        }

        private void AppendWait(string path, System.Action<Texture2D> call)
        {
            List<System.Action<Texture2D>> _waitList = null;
            if (!m_waits.TryGetValue(path, out _waitList))
            {
                _waitList = new List<System.Action<Texture2D>>();
                m_waits.Add(path, _waitList);
            }
            _waitList.Add(call);
        }


        private IEnumerator LoadTexture(string path)
        {
            string URL = "file://" + path;
            if (path.IndexOf("http") > -1)
            {
                URL = path;
            }
            UnityWebRequest w = UnityWebRequestTexture.GetTexture(URL);
            yield return w.SendWebRequest();
            if (w.isNetworkError || w.isHttpError)
            {
                TRACE.ErrorLn("Load Texture error:" + path);
                // Removed on failure before the waiting callbacks receive null, so a later call,
                // one of theirs too, retries.
                m_textures.Remove(path);
                CallbackAll(path, null);
            }
            else
            {
                // The texture is read from the DownloadHandlerTexture that
                // UnityWebRequestTexture.GetTexture attaches to the request.
                Texture2D texture2d = ((DownloadHandlerTexture)w.downloadHandler).texture;
                m_textures[path] = texture2d;

                // call the listing
                CallbackAll(path, texture2d);
            }
        }

        /// <summary>
        /// Drops the path's list, so later callers hit the cache directly, then calls every waiter
        /// on it once.
        /// </summary>
        private void CallbackAll(string path, Texture2D texture)
        {
            List<System.Action<Texture2D>> _waitList = null;
            if (m_waits.TryGetValue(path, out _waitList))
            {
                m_waits.Remove(path);
                foreach (System.Action<Texture2D> call in _waitList)
                {
                    call.Invoke(texture);
                }
                _waitList.Clear();
            }
        }
    }
}
