/*
 * Runs coroutines on this shared object and groups them by window model. Every coroutine started
 * for a window can then be stopped together when that window hides. CoroutineEx finds the caller's
 * window root, resolves its model through UIManager's config, records the enumerator and starts
 * it. OnWindowHide stops the whole group and forgets it.
 */
using System.Collections.Generic;
using System.Collections;
using GLib.Common;
using GLib;
using GLib.UI;
using UnityEngine;
using System;

namespace GLib.UI
{
    public class UICoroutineManager : MonoBehaviourEX<UICoroutineManager>
    {
        Dictionary<WindowModel, List<IEnumerator>> m_coroutine;

        public override void Awake()
        {
            base.Awake();
            m_coroutine = new Dictionary<WindowModel, List<IEnumerator>>();
        }

        public void CoroutineEx(GameObject current, IEnumerator enumerator)
        {
            // Nothing starts when the caller is null or does not sit under a CWindowRoot that has
            // a root window.
            if (current == null)
                return;
            var cw = current.GetComponentInParent<CWindowRoot>();
            if (cw == null || cw.rootWindow == null)
                return;
            UIManager.WindowModelConfig t_WindowModelConfig = UIManager.Instance.GetWindowModelConfig(cw.rootWindow.gCurrentModel);
            // The coroutine is keyed by the config's winModel rather than the raw current model;
            // OnWindowHide resolves the same way, so the keys match.
            AppendCoroutine(t_WindowModelConfig.winModel, enumerator);
            StartCoroutine(enumerator);
        }

        public void OnWindowHide(WindowModel win)
        {
            if (m_coroutine.Count <= 0)
                return;

            List<IEnumerator> list = null;
            UIManager.WindowModelConfig t_WindowModelConfig = UIManager.Instance.GetWindowModelConfig(win);
            if (m_coroutine.TryGetValue(t_WindowModelConfig.winModel, out list))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    StopCoroutine(list[i]);
                }

                list = null;
                // Removing the group lets the next coroutine for this model start a fresh list.
                m_coroutine.Remove(t_WindowModelConfig.winModel);
            }
        }

        void AppendCoroutine(WindowModel win, IEnumerator enumerator)
        {
            List<IEnumerator> list = null;
            if (m_coroutine.TryGetValue(win, out list))
            {
                list.Add(enumerator);
            }
            else
            {
                list = new List<IEnumerator>();
                list.Add(enumerator);
                m_coroutine.Add(win, list);
            }
        }
    }
}
