/*
 * Boots the client by keeping the screen awake and then, on Start, opening the Loading window
 * asynchronously. Once the window exists, it attaches CGame to this same GameObject, shows the
 * window and loads a platform-specific background prefab under this transform. The timings stored
 * on LoadBootManager are traced after that.
 */
using GLib;
using GLib.Common;
using GLib.Client;
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using GLib.Render;

namespace GLib.Boot
{
    public class CBoot : MonoBehaviourEX<CBoot>, IBoot
    {
        public override void Awake()
        {
            base.Awake();
            // Stops the device display from dimming or sleeping while the app runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        void Start()
        {

            // Recorded before the async window request, so the traced CBoot time marks when Start
            // began rather than when the window arrived.
            LoadBootManager.Instance.m_CBootDateTime = DateTime.Now;
            UIManager.Instance.CreateAsyncWindow(WindowModel.Loading, (object parentObj, object currentObj) =>
            {
                // Adding CGame runs its Awake at once, and that Awake builds and starts every game
                // module, so this happens only after the Loading window has been created.
                gameObject.AddComponent<CGame>();
                (currentObj as GameObject).GetComponent<UIWindow>().Show();
                CreatePlatform();
                TRACE.TraceLn($"进入到LoadBoot的时间：{LoadBootManager.Instance.m_StartDateTime}，进入到CGame的时间：{LoadBootManager.Instance.m_CGameDateTime}，进入到CBoot的时间：{LoadBootManager.Instance.m_CBootDateTime}");
            });
        }

        private IEnumerator Temp(GameObject cur)
        {
            yield return new WaitForSeconds(1f);
            cur.GetComponent<RectTransform>().localPosition = new Vector3(61.2f, 3.74f, 93.1f);
        }


        IEnumerator CreateLauncher()
        {
            TRACE.TraceLn("CBoot CreateLauncher.....");
            yield return null;
        }

        public void CloseLauncher()
        {
            TRACE.TraceLn("CBoot CloseLauncher.....");
            // Attaches CGame the same way Start's window callback does.
            gameObject.AddComponent<CGame>();
        }

        public void Update()
        {

        }
        public void Update_CallBack()
        {
            TRACE.TraceLn("CBoot Update_CallBack.....");
        }

        /// <summary>
        /// 根据不同系统显示对应背景
        /// </summary>
        private void CreatePlatform()
        {
            // Only PC, Pico and Quest load a background here; any other platform value falls
            // through with nothing spawned.
            switch (GHelp.GetSystemPlatform())
            {
                case SystemPlatform.PC:
                    // The spawned instance is parented under this boot object and switched active
                    // once the async load completes.
                    MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(SystemPlatformPrefabPath.PC, transform, (key, reqID, path1, asset) =>
                    {
                        asset.SetActive(true);
                    });
                    break;
                case SystemPlatform.Pico:
                    MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(SystemPlatformPrefabPath.Pico, transform, (key, reqID, path1, asset) =>
                    {
                        asset.SetActive(true);
                    });
                    break;
                case SystemPlatform.Quest:
                    MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsyncToParent(SystemPlatformPrefabPath.Quest, transform, (key, reqID, path1, asset) =>
                    {
                        asset.SetActive(true);
                    });
                    break;
            }
        }
    }
}
