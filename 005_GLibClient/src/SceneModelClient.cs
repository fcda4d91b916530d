/*
 * Loads the extra models named for a map once its scene has loaded, and reports when the models
 * flagged to finish first are ready. The constructor subscribes to three events, so events are
 * handled from construction rather than from Create; Release clears the data and unsubscribes. On
 * scene load, LoadSceneModel either starts LoadScenePrefab or, when the map has no extra models,
 * fires EventSceneLoadComplete at once. LoadScenePrefab creates and places one entity per model
 * and puts the entities flagged 1 into a waiting list. Each entity load finish removes its ID from
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
    public class SceneModelClient : ISceneModelClient, IEventExecuteSink
    {

        /// <summary>
        /// 客户端的模块名
        /// </summary>
        public string ModuleName
        {
            get;
            set;
        }

        /// <summary>
        /// 客户端模块加载状态
        /// </summary>
        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }


        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }

        /// <summary>
        /// 有没有所有模型都有了
        /// </summary>
        private int m_sceneLoadPrefabFinishCount;
        /// <summary>
        /// IDs of created entities whose finish flag is 1 and whose load has not yet been reported;
        /// no ID is held twice.
        /// </summary>
        private List<int> m_Entitys;
        /// <summary>
        /// 场景加载进度 key为场景id value为已加载好模型实体
        /// </summary>
        public Dictionary<string, List<int>> LoadSceneObjs { get; set; }
        /// <summary>
        /// Map ID and scene name from the last EventSceneLoadFinish, read by LoadSceneModel.
        /// </summary>
        private int mapID;
        private string strSceneName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SceneModelClient()
        {
            m_Entitys = new List<int>();
            LoadSceneObjs = new Dictionary<string, List<int>>();
            GHelp.GetEventEngine().Subscibe(this, (ushort)EVENTID.EventSceneLoadFinish, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, "EVENT_SCENE_LOAD_FINISH");
            GHelp.GetEventEngine().Subscibe(this, (ushort)GLib.Scripts.EVENTID.EventEntityLoadFinish, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, "EVENT_ENTITY_LOAD_FINISH");
            // EventModuleChange is subscribed for the scene source type, while the other two
            // events use the player source type.
            GHelp.GetEventEngine().Subscibe(this, (ushort)EVENTID.EventModuleChange, (byte)ENTITY_TYPE.TYPE_SCENE, 0, "");
        }
        #region IModule 接口
        /// <summary>
        /// 初始化函数
        /// </summary>
        public bool Create()
        {
            return true;
        }
        /// <summary>
        /// 销毁函数
        /// </summary>
        public void Release()
        {
            ReleaseData();
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)EVENTID.EventSceneLoadFinish, (byte)ENTITY_TYPE.TYPE_PLAYER, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GLib.Scripts.EVENTID.EventEntityLoadFinish, (byte)ENTITY_TYPE.TYPE_PLAYER, 0);
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)EVENTID.EventModuleChange, (byte)ENTITY_TYPE.TYPE_SCENE, 0);
        }
        public void ReleaseData()
        {
            // Clears the waiting list and the per-scene entity lists; it runs on Release and on
            // every module change.
            m_Entitys.Clear();
            LoadSceneObjs.Clear();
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
                        // The context must be an SEventSceneLoadFinish; any other type makes the
                        // cast throw InvalidCastException.
                        SEventSceneLoadFinish sceneData = (SEventSceneLoadFinish)pContext;
                        mapID = (int)sceneData.nMapId;
                        strSceneName = sceneData.strSceneName;
                        LoadSceneModel();

                    }
                    break;
                case (ushort)Scripts.EVENTID.EventEntityLoadFinish:
                    // The context must be a boxed uint; it is compared as an int because the list
                    // stores int IDs.
                    uint entityId = (uint)pContext;
                    if (m_Entitys.Contains((int)entityId))
                    {
                        m_Entitys.Remove((int)entityId);
                    }
                    // The count is checked after every entity load finish, so any event that
                    // leaves the list empty fires EventSceneLoadComplete, even if its ID was not
                    // in the list.
                    if (m_Entitys.Count == 0)
                    {
                        GHelp.FireExecute((ushort)EVENTID.EventSceneLoadComplete, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, null);
                    }
                    break;
                case (ushort)EVENTID.EventModuleChange:
                    ReleaseData();
                    break;
            }
        }



        void LoadSceneModel()
        {
            MapInfoDef mapInfo = GlobalGame.Instance.SchemeCenter.GetMapInfo().GetMapInfoByID(mapID);
            // Exactly one of the two branches below runs: either prefabs are loaded and completion
            // waits for entity load events, or completion fires at once.
            if (mapInfo != null && !string.IsNullOrEmpty(mapInfo.SceneOtherPrefab))
            {
                gamelogic_LoadPrefabInfo data = new gamelogic_LoadPrefabInfo();
                data.nMapID = (uint)mapID;
                data.strSceneName = strSceneName;
                data.sDMoudle = mapInfo.SceneOtherPrefab;
                data.sModulePos = mapInfo.SceneOtherPrefabPos;
                data.sIsSceneLoadFinish = mapInfo.IsSceneLoadFinish;
                // Starts a fresh entity list for this scene name, replacing any earlier one.
                // LoadScenePrefab adds to this entry and throws KeyNotFoundException if it is
                // absent, so other callers must create it first.
                LoadSceneObjs[strSceneName] = new List<int>();
                LoadScenePrefab(data);
            }
            if (mapInfo == null || string.IsNullOrEmpty(mapInfo.SceneOtherPrefab))
            {
                GHelp.FireExecute((ushort)EVENTID.EventSceneLoadComplete, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, null);
            }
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

        #region ISceneModelClient接口
        /// <summary>
        /// 加载场景模型 包括torch
        /// </summary>
        /// <param name="sceneData"></param>
        public void LoadScenePrefab(gamelogic_LoadPrefabInfo sceneData)
        {
            // Clearing first means only the entities created by this call are waited on.
            m_Entitys.Clear();
            if (!string.IsNullOrEmpty(sceneData.sDMoudle))
            {
                int i = 0;
                // Each entry is an entity info ID; an empty entry, such as one left by a trailing
                // ';', makes int.Parse throw FormatException.
                string[] EntityTypes = sceneData.sDMoudle.Split(';');
                // The three lists are split by ';' and paired by index; pos, and isFinish unless
                // it is empty, need at least as many entries as the model list.
                string[] pos = sceneData.sModulePos.Split(';');
                string[] isFinish = sceneData.sIsSceneLoadFinish.Split(';');
                if (!string.IsNullOrEmpty(sceneData.sIsSceneLoadFinish))
                {
                    for (int n = 0; n < isFinish.Length; n++)
                    {
                        if (int.Parse(isFinish[n]) == 1)
                        {
                            m_sceneLoadPrefabFinishCount++;
                        }
                    }
                }
                else
                {
                    m_sceneLoadPrefabFinishCount = 0;
                }
                foreach (var entityTypeId in EntityTypes)
                {
                    // The entity is created from the prefab path in the entity info table for that
                    // ID, and the returned view ID identifies it in the commands below.
                    int producedEntityID = GHelp.GetCreateEntityViewID(GlobalGame.Instance.SchemeCenter.GetEntityInfo().GetEntityInfoByID(int.Parse(entityTypeId)).PrefabPath, int.Parse(entityTypeId), null);
                    // A position entry has the form x_y_z, so "1.5_0_-2" places the entity at
                    // (1.5, 0, -2). Parsing uses the invariant culture, so the decimal separator
                    // is always '.' whatever the system locale.
                    string[] parm = pos[i].Split('_');
                    cmd_creature_rigidbody_sync c = GHelp.GetObjectItem<cmd_creature_rigidbody_sync>();
                    LoadSceneObjs[sceneData.strSceneName].Add(producedEntityID);
                    c.bNotGround = false;
                    c.nEntityID = (uint)producedEntityID;
                    c.fPosition_x = float.Parse(parm[0], CultureInfo.InvariantCulture);
                    c.fPosition_y = float.Parse(parm[1], CultureInfo.InvariantCulture);
                    c.fPosition_z = float.Parse(parm[2], CultureInfo.InvariantCulture);
                    GHelp.sendEntityCommand((uint)producedEntityID, (int)ENTITY_CMD_VALUE.CMD_VALUE_RIGIDBODY_SYNC, 0, "", c);
                    // With no finish flags, no entity is waited on. With flags, only an entry of 1
                    // adds the entity, so for "1;0" the first entity is waited on and the second
                    // is not.
                    if (!string.IsNullOrEmpty(sceneData.sIsSceneLoadFinish) && int.Parse(isFinish[i]) == 1)
                    {
                        if (!m_Entitys.Contains(producedEntityID))
                        {
                            m_Entitys.Add(producedEntityID);
                        }
                    }
                    i++;
                }
            }
        }
        #endregion //ISceneModelClient
    }
}
