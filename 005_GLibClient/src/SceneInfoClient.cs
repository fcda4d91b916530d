/*
 * Requests extra scene prefabs once a scene has finished loading. Create subscribes to
 * EventSceneLoadFinish and Release unsubscribes. While subscribed, OnExecute looks up the loaded
 * map in the map scheme. When the map names extra prefabs, it passes the map ID, scene name and
 * prefab list to the render view as a load-prefab controller command. A map with no scheme entry
 * or an empty prefab list produces no command.
 */
using System;
using GLib.Common;
using UnityEngine;
using game.proto;
using pbuf = Google.Protobuf;
using game.scene;
using game.common;
using GLib.Scripts;

namespace GLib.Client
{
    /// <summary>
    /// 场景通用消息
    /// </summary>
    public class SceneInfoClient : IEventExecuteSink, ISceneInfoClient
    {
        /// <summary>
        /// 客户端模块加载状态
        /// </summary>
        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }

        /// <summary>
        /// 客户端的模块名
        /// </summary>
        public string ModuleName
        {
            get;
            set;
        }


        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SceneInfoClient()
        { }
        #region IModule接口

        /// <summary>
        /// 初始化函数
        /// </summary>
        public bool Create()
        {
            #region 注册事件函数

            GHelp.GetEventEngine().Subscibe(this, (ushort)EVENTID.EventSceneLoadFinish, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, "SceneInfoClient");
            #endregion

            return true;
        }

        /// <summary>
        /// 销毁函数
        /// </summary>
        public void Release()
        {
            #region 取消注册事件函数
            // Uses the same event, source type and ID as the subscription in Create.
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)EVENTID.EventSceneLoadFinish, (byte)ENTITY_TYPE.TYPE_PLAYER, 0);
            #endregion
        }

        /// <summary>
        /// 接收事件
        /// </summary>
        /// <param name="wEventID">事件ID</param>
        /// <param name="bSrcType">事件源类型</param>
        /// <param name="dwSrcID">事件源ID</param>
        /// <param name="pContext">事件内容</param>
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)EVENTID.EventSceneLoadFinish:
                    {
                        // A null context ends handling before the cast below.
                        if (pContext == null)
                        {
                            return;
                        }
                        // The context must be an SEventSceneLoadFinish; any other type makes the
                        // cast throw InvalidCastException.
                        SEventSceneLoadFinish sceneData = (SEventSceneLoadFinish)pContext;
                        // The map ID arrives unsigned and is cast to int for the scheme lookup.
                        MapInfoDef mapInfo = GlobalGame.Instance.SchemeCenter.GetMapInfo().GetMapInfoByID((int)sceneData.nMapId);
                        if (mapInfo != null && !string.IsNullOrEmpty(mapInfo.SceneOtherPrefab))
                        {
                            // The command carries the map ID, the scene name and the raw prefab
                            // list string from the scheme.
                            gamelogic_LoadPrefabInfo data = new gamelogic_LoadPrefabInfo();
                            data.nMapID = sceneData.nMapId;
                            data.strSceneName = sceneData.strSceneName;
                            data.sDMoudle = mapInfo.SceneOtherPrefab;
                            LoadScenePrefab(data);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 加载场景模型
        /// </summary>
        /// <param name="data"></param>
        void LoadScenePrefab(gamelogic_LoadPrefabInfo data)
        {
            // The prefabs are loaded by whatever handles GAMELOGIC_LOAD_PREFAB; this method only
            // sends the command, with zero and an empty string as the other arguments.
            GlobalGame.Instance.RenderViewProxy.sendControllerCommand((int)CONTROLLER_CMD.GAMELOGIC_LOAD_PREFAB, 0, "", data);
        }
        #endregion //IModule接口
        public void Update()
        {

        }

        public void FixedUpdate()
        {
        }
        public void LateUpdate()
        {

        }
    }
}
