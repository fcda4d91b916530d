/*
 * Module that sets up UI command handling. Create adds UICommandHandler and UICommandHandlerAsync
 * to the global game transform, initialises both through their MonoBehaviourEX singletons, and
 * subscribes to system events from the UI manager. Release unsubscribes and destroys the two
 * components. It relies on the transform stored by Create, so Create must have succeeded first.
 * OnExecute routes the preload-UI event to onPreloadUI, which returns true without doing anything
 * else.
 */
using System;
using UnityEngine;
using GLib.Common;
using GLib.UI;

namespace GLib.UI
{
    public class CUILoader : IUILoader, IModule, IEventExecuteSink, IEventSink
    {
        //全局系统功能所在组件
        Transform myTransform = null;
        public string ModuleName { get; set; }
        public EMModuleLoadState ModuleLoadState { get; set; }
        public float Progress { get; set; }

        /// <summary>
        /// 创建处理
        /// </summary>
        public bool Create()
        {
            // Without the global transform there is nowhere to attach the handlers, so creation
            // fails before anything is added or subscribed.
            myTransform = GlobalGame.Instance.GlobalTransform;
            if (null == myTransform)
            {
                Debug.Log("获取全局系统组件失败");
                return false;
            }

            //增加后台处理UI操作后发送命令功能模块
            myTransform.gameObject.AddComponent<UICommandHandler>();
            //增加后台处理UI操作后发送命令功能模块
            myTransform.gameObject.AddComponent<UICommandHandlerAsync>();

            //初始化数据
            MonoBehaviourEX<UICommandHandler>.Instance.InitData();
            //初始化数据
            MonoBehaviourEX<UICommandHandlerAsync>.Instance.InitData();

            IEventEngine ievent = GHelp.GetEventEngine();
            if (ievent != null)
            {
                // Subscribes to system events with source type EL_UIManager and source id 0.
                // Release must unsubscribe with exactly the same values for the pairing to match.
                ievent.Subscibe(this, (ushort)EMEventType.ET_Sys, (byte)EMLogic.EL_UIManager, 0, "CUILoader::Create");
            }
            return true;
        }

        /// <summary>
        /// 释放处理
        /// </summary>
        public void Release()
        {
            IEventEngine ievent = GHelp.GetEventEngine();
            if (ievent != null)
            {
                ievent.UnSubscibe(this, (ushort)EMEventType.ET_Sys, (byte)EMLogic.EL_UIManager, 0);
            }
            //销毁后台处理UI操作后发送命令功能模块
            UICommandHandler cHandler = myTransform.GetComponent<UICommandHandler>();
            if (null != cHandler)
            {
                // Destroying the component removes only the handler, not the shared global
                // GameObject it sits on.
                GameObject.Destroy(cHandler);
            }
            UICommandHandlerAsync cHandlerA = myTransform.GetComponent<UICommandHandlerAsync>();
            if (null != cHandlerA)
            {
                GameObject.Destroy(cHandlerA);
            }
            // Clearing the reference means a second Release would fail when it reaches
            // GetComponent.
            myTransform = null;
        }

        public void LateUpdate()
        {
        }

        public void FixedUpdate()
        {
        }

        public void Update()
        {
        }


        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // Only the preload event is handled; every other event id from the subscription is
            // ignored.
            switch (wEventID)
            {
                case (ushort)EMLOGIC_UI.EMLOGIC_UI_PRELOADUI:
                    onPreloadUI();
                    break;
            }
        }

        /// <summary>
        /// 预加载或者初始化UI资源
        /// </summary>
        /// <returns></returns>
        bool onPreloadUI()
        {
            return true;
        }
    }
}
