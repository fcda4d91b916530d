/*
 * Binds render, scene, entity-view, lighting-effect, audio and outline commands to handlers that
 * forward them to the matching managers. InitData registers each command id together with its
 * payload type and handler. onCommand receives a command id and its payload, looks up the
 * registered delegate, and passes it the payload's nParam, its strParam and the payload itself.
 * Handlers cast ptrParam back to the type registered for that id. If the payload has another type,
 * a direct cast throws, while an as cast hands null on to the manager.
 */
using UnityEngine;
using GLib.Common;
using GLib.Render.Scene;
namespace GLib.Render
{
    public class RenderCommandHandler : CommandHandlerBase<RenderCommandHandler>
    {
        /// <summary>
        /// Shape shared by every handler: the command id, the payload's integer and string fields,
        /// and the whole payload as object.
        /// </summary>
        public delegate bool CommandHandler(ushort cmdID, int nParam, string strParam, object ptrParam);

        // InitData passes bare method groups: this overload makes them CommandHandlers, the type
        // onCommand calls them as.
        public void RegHandler<TItem>(ushort wEventID, byte bSrcType, CommandHandler handler, int nMaxObjectCacheAmount = 0) where TItem : cmd_Base
        {
            base.RegHandler<TItem>(wEventID, bSrcType, handler, nMaxObjectCacheAmount);
        }

        /// <summary>
        /// Must run before any command arrives, because onCommand indexes commandHandlers by id
        /// without a check. Each call pairs an id with the payload type that its handler casts to.
        /// </summary>
        public void InitData()
        {
            RegHandler<gamelogic_LoadSceneInfo>((ushort)GameLogicCMD.eCmd_CS_LoadScene, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_LoadScene, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<cmd_Base>((ushort)GameLogicCMD.eCmd_CS_DestroyScene, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_DestroyScene, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<cmd_Base>((ushort)GameLogicCMD.eCmd_CS_ClearResources, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_ClearResources, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<gamelogic_LoadSceneInfo>((ushort)GameLogicCMD.eCmd_CS_LoadAsset, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_LoadPrefab, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<gamelogic_PreloadResourceInfo>((ushort)GameLogicCMD.eCmd_ASYN_CS_PreloadResource, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_PreloadResource, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<EntityViewItem>((ushort)GameLogicCMD.eCMD_CS_CreateEntityView, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_CreateEntityView, EM_MESSAGE_MODE.MODE_MOVE);
            RegHandler<EntryView_Destroy>((ushort)GameLogicCMD.eCMD_SC_DestoryEntityView, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_DestroyEntityView, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<LightingEffectContext>((ushort)GameLogicCMD.eCmd_CS_LightingEffectCreate, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_AddLighting, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<LightingEffectStopContext>((ushort)GameLogicCMD.eCmd_CS_LightingEffectStop, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_RemoveLighting, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<gamelogic_PlayMusic>((ushort)GameLogicCMD.eCMD_CS_PlayMusic, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_PlayMusic, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<gamelogic_StopMusic>((ushort)GameLogicCMD.eCMD_CS_StopMusic, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_StopMusic, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<gamelogic_PauseMusic>((ushort)GameLogicCMD.eCMD_CS_PauseMusic, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_PauseMusic, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<gamelogic_ResumeMusic>((ushort)GameLogicCMD.eCMD_CS_ResumeMusic, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_ResumeMusic, EM_MESSAGE_MODE.MODE_UI);

            RegHandler<gamelogic_SetAudioState>((ushort)GameLogicCMD.eCMD_SC_SetAudioState, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_SetAudioState, EM_MESSAGE_MODE.MODE_UI);

            //查询音频播放
            RegHandler<gamelogic_AudioIsPlay>((ushort)GameLogicCMD.eCMD_SC_AudioIsPlay, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_AudioIsPlay, EM_MESSAGE_MODE.MODE_UI);

            RegHandler<gamelogic_SetSoundVolume>((ushort)GameLogicCMD.eCMD_SC_SetAudioVolume, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_AudioVolunm, EM_MESSAGE_MODE.MODE_UI);

            RegHandler<cmd_HighLight>((ushort)GameLogicCMD.eCMD_SC_AddOutLine, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_AddHightLight, EM_MESSAGE_MODE.MODE_UI);
            RegHandler<cmd_CloseHighLight>((ushort)GameLogicCMD.eCMD_SC_RemoveOutLine, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, onCommand_RemoveHightLight, EM_MESSAGE_MODE.MODE_UI);
        }

        /// <summary>
        /// Always returns true and discards the handler's own result, so a failed entity destroy is
        /// not reported back through this call.
        /// </summary>
        public override bool onCommand(ushort wEventID, cmd_Base info)
        {
            ((CommandHandler)commandHandlers[wEventID].Handler)(wEventID, info.nParam, info.strParam, info);
            return true;
        }

        //--------------------------------------------------------------

        bool onCommand_LoadScene(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // Direct cast, so a payload that is not a gamelogic_LoadSceneInfo throws here rather
            // than reaching the scene manager.
            gamelogic_LoadSceneInfo pInfo = (gamelogic_LoadSceneInfo)ptrParam;
            // reloadIfAlreadyLoad is passed on, leaving it to the scene manager to decide whether
            // a scene that is already loaded is loaded again.
            SceneManager.Instance.LoadScene(pInfo.strSceneName, pInfo.nMapID, pInfo.mPosition, pInfo.nPanGuID, pInfo.nLayoutID, pInfo.reloadIfAlreadyLoad);
            return true;
        }

        bool onCommand_PreloadResource(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            gamelogic_PreloadResourceInfo pInfo = (gamelogic_PreloadResourceInfo)ptrParam;
            // Fires the request again as LogicCMD.eCMD_SC_PreloadResource, with the map id as the
            // event's data object.
            GHelp.FireExecute((ushort)LogicCMD.eCMD_SC_PreloadResource, (byte)EM_MESSAGE_TYPE.MT_NOTIFY, 0, pInfo.nMapID);
            return true;
        }

        bool onCommand_DestroyScene(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // 删除全部实体
            GlobalGame.Instance.EntityFactory.DestroyAllEntity();
            return true;
        }

        /// <summary>
        /// Runs in a fixed order: pending resource loads and pool requests are cancelled first, and
        /// then the pool caches and resource caches are cleared.
        /// </summary>
        bool onCommand_ClearResources(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            //资源加载
            GResources.CancelAllAysncLoad();
            //可视对象加载和释放
            GSpawnPool.Instance.CancelAllAysncRequest();
            GSpawnPool.Instance.ClearAllCachesUnNeed(true);
            //资源释放
            ResourceCaches.Instance.ClearUnusedCaches();
            ResourceCaches.Instance.ClearInvalidCaches();
            return true;
        }

        /// <summary>
        /// Accepts the load-asset command and does nothing more.
        /// </summary>
        bool onCommand_LoadPrefab(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            return true;
        }

        bool onCommand_CreateEntityView(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            EntityViewItem pInfo = (EntityViewItem)ptrParam;
            //创建实体
            GlobalGame.Instance.EntityFactory.CreateEntity(pInfo);
            return true;
        }

        bool onCommand_DestroyEntityView(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // The factory's destroy result is returned here, but onCommand drops it.
            EntryView_Destroy pInfo = (EntryView_Destroy)ptrParam;

            //删除实体
            return GlobalGame.Instance.EntityFactory.DestroyEntry(pInfo.ENTITY_ID);
        }

        bool onCommand_AddLighting(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // as leaves context null for a missing or wrong-typed payload, and the effect is then
            // added with a default LightEffectParam.
            LightingEffectContext context = ptrParam as LightingEffectContext;
            // The lighting effect id comes from nParam, not from the context object.
            int lightingId = nParam;
            // Without a lighting manager, which RenderLoader.Create sets up, the command is
            // dropped and still reports true.
            if (RenderLoader.sLightingEffectMgr != null)
            {
                LightEffectParam param = new LightEffectParam();
                if (context != null)
                {
                    param.nFeedbackID = context.feedbackID;
                    param.coordSpace = context.coordSpace;
                    param.sourcePos = context.ptCenter;
                    param.targetPos = context.ptTarget;
                    // An effect with no parent given is placed under the EffectGroup transform
                    // that RenderLoader created.
                    if (context.parent == null)
                    {
                        param.parent = GlobalGame.Instance.RenderLoader.GetEffectManagerGO();
                    }
                    else
                    {
                        param.parent = context.parent;
                    }

                    // An entity id of 0 means no entity, so the matching object stays unset.
                    if (context.src != 0)
                    {
                        param.srcObject = EntityFactory.Instance.getEntityGameObjectByID(context.src);
                    }
                    if (context.target != 0)
                    {
                        param.targetObject = EntityFactory.Instance.getEntityGameObjectByID(context.target);
                    }
                    // Checked after target, so a nonzero otherKind replaces any entity target with
                    // the UI object of that kind.
                    if (context.otherKind != 0)
                    {
                        param.targetObject = SceneGameUI.Instance.GetGameUIByKind(context.otherKind);
                    }
                }

                RenderLoader.sLightingEffectMgr.AddLighting(lightingId, param);
            }
            return true;
        }
        bool onCommand_RemoveLighting(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            int lightingId = nParam;
            LightingEffectStopContext context = ptrParam as LightingEffectStopContext;
            // A missing or wrong-typed context removes the effect with feedback id 0.
            int feedbackId = context == null ? 0 : context.feedbackID;
            if (RenderLoader.sLightingEffectMgr != null)
            {
                RenderLoader.sLightingEffectMgr.RemoveLighting(lightingId, feedbackId);
            }
            return true;
        }

        bool onCommand_PlayMusic(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            // This and the other audio handlers use as, so a payload of another type reaches the
            // audio manager as null.
            AudioAssetManager.Instance.PlayAudio(ptrParam as gamelogic_PlayMusic);
            return true;
        }

        bool onCommand_StopMusic(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            AudioAssetManager.Instance.StopAudio(ptrParam as gamelogic_StopMusic);
            return true;
        }

        bool onCommand_PauseMusic(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            AudioAssetManager.Instance.PauseAudio(ptrParam as gamelogic_PauseMusic);
            return true;
        }

        bool onCommand_ResumeMusic(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            AudioAssetManager.Instance.ResumeMusic(ptrParam as gamelogic_ResumeMusic);
            return true;
        }

        bool onCommand_SetAudioState(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            AudioAssetManager.Instance.SetAudioState(ptrParam as gamelogic_SetAudioState);
            return true;
        }

        bool onCommand_AudioVolunm(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            AudioAssetManager.Instance.SetAudioVolume(ptrParam as gamelogic_SetSoundVolume);
            return true;
        }

        bool onCommand_AudioIsPlay(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            gamelogic_AudioIsPlay AudioIsPlayInfo = ptrParam as gamelogic_AudioIsPlay;
            // The answer reaches the caller only through the payload's bPlay field, because
            // onCommand returns true either way. A payload of another type leaves AudioIsPlayInfo
            // null, and this line then throws.
            AudioIsPlayInfo.bPlay = AudioAssetManager.Instance.AudioIsPlay(AudioIsPlayInfo.assetId);

            return true;
        }

        bool onCommand_AddHightLight(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_HighLight cmdInfo = ptrParam as cmd_HighLight;
            // cmdInfo is null when the payload has another type, and it is passed on without a
            // check.
            OutLineController.Instance.SetHeightLine(cmdInfo);
            return true;
        }
        bool onCommand_RemoveHightLight(ushort cmdID, int nParam, string strParam, object ptrParam)
        {
            cmd_CloseHighLight cmd = ptrParam as cmd_CloseHighLight;
            OutLineController.Instance.HideHeightLine(cmd);
            return true;
        }
    }
}
