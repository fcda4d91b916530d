/*
 * Loads audio clips from local paths or URLs and caches them by path, so requests made for one
 * path while its load runs share a single fetch. A path's dictionary entry holding null means a
 * load is in flight, and later callers for that path are queued in m_waits instead of starting
 * another request. When the coroutine ends, the clip is stored and every queued callback gets it;
 * on failure the entry is dropped and each callback gets null. Callbacks for a clip already cached
 * run at once, inside LoadFileAudioClip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib
{
    public class CUnityWebLoadAudioClip : Singleton<CUnityWebLoadAudioClip>
    {

        private CoroutineHolder m_holder;
        private Dictionary<string, List<System.Action<AudioClip>>> m_waits;
        private Dictionary<string,AudioClip> m_AudioClips;
        public CUnityWebLoadAudioClip()
        {
            m_holder = MonoBehaviourEX<CoroutineHolderManager>.Instance.GetGlobalCoroutineHolder("LoadFileAudio");

            m_waits = new Dictionary<string, List<System.Action<AudioClip>>>();
            m_AudioClips = new Dictionary<string, AudioClip>();
        }

        /// <summary>
        ///AudioType.MPEG
        /// </summary>
        /// <param name="path"></param>
        /// <param name="audioType"></param>
        /// <param name="call"></param>
        public void LoadFileAudioClip(string path,AudioType audioType, System.Action<AudioClip> call)
        {
            if (m_AudioClips.ContainsKey(path))
            {

                AudioClip _audioClip= null ;
                m_AudioClips.TryGetValue(path, out _audioClip);
                if (_audioClip == null)
                {
                    AppendWait(path, call);
                }
                else
                {
                    call.Invoke(_audioClip);
                }
            }
            else
            {
                // The null placeholder is added before the coroutine starts, so calls made while
                // it runs take the waiting branch.
                m_AudioClips.Add(path, null);
                AppendWait(path, call);
                m_holder.StartCoroutine(LoadAudioClip(path,audioType));
            }
        }

        private void AppendWait(string path, System.Action<AudioClip> call)
        {
            List<System.Action<AudioClip>> _waitList = null;
            if (!m_waits.TryGetValue(path, out _waitList))
            {
                _waitList = new List<System.Action<AudioClip>>();
                m_waits.Add(path, _waitList);
            }
            _waitList.Add(call);
        }


        private IEnumerator LoadAudioClip(string path, AudioType audioType)
        {
            string URL = "file://" + path;
            if (path.IndexOf("http") > -1)
            {
                URL = path;
            }
            UnityWebRequest w = UnityWebRequestMultimedia.GetAudioClip(URL, audioType);
            yield return w.SendWebRequest();
            if (w.isNetworkError || w.isHttpError)
            {
                TRACE.ErrorLn("Load Texture error:" + path);
                // Removing the entry first lets a later call, a waiter's too, try again.
                m_AudioClips.Remove(path);
                CallbackAll(path, null);
            }
            else
            {
                AudioClip audioClip = DownloadHandlerAudioClip.GetContent(w);
                m_AudioClips[path] = audioClip;
                CallbackAll(path, audioClip);
            }
        }

        private void CallbackAll(string path, AudioClip texture)
        {
            List<System.Action<AudioClip>> _waitList = null;
            if (m_waits.TryGetValue(path, out _waitList))
            {
                // The list is taken out of m_waits before the callbacks run, so a callback that
                // asks for the same path again starts from a fresh state instead of being added to
                // the list being iterated.
                m_waits.Remove(path);
                foreach (System.Action<AudioClip> call in _waitList)
                {
                    call.Invoke(texture);
                }
                _waitList.Clear();
            }
        }
    }
}
