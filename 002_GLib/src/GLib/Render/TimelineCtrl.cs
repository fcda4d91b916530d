/*
 * Plays a Timeline against live game objects. On the start event it parents itself near the main
 * camera and makes sure the camera has a CinemachineBrain. It then collects the director's outputs
 * by stream name and binds each one to the hero, an entity or the brain before playing. When the
 * director stops, or a destroy or forced-logout event arrives, the camera is reset and this
 * GameObject destroyed. OnDestroy unsubscribes and unloads the path received with the start event.
 */
using Cinemachine;
using GLib.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace GLib.Render {
    public class TimelineCtrl : MonoBehaviour, IEventExecuteSink {
        [HideInInspector] public PlayableDirector mDirector;

        public event Action<GameObject> m_callBack;
        /// <summary>
        /// Output bindings keyed by stream name. The first binding with a given name is kept and
        /// later duplicates are skipped.
        /// </summary>
        private Dictionary<string, PlayableBinding> bindingDict = new Dictionary<string, PlayableBinding>();

        private CinemachineBrain m_brain;
        /// <summary>
        /// Resource path from the start event, unloaded in OnDestroy.
        /// </summary>
        private string m_path;
        private bool m_isInit = false;
        /// <summary>
        /// Set when a destroy event targets this object, so the stop handler skips its own camera
        /// reset and Destroy.
        /// </summary>
        private bool m_isDestroy = false;

        /// <summary>
        /// Subscribing in Awake means the object must already exist when the start event fires.
        /// Timeline events come from the render view source, and logout comes from the game logic
        /// module.
        /// </summary>
        public void Awake() {
            IEventEngine s_EventEngine = GHelp.GetEventEngine();
            if (s_EventEngine != null) {
                s_EventEngine.Subscibe(this, (ushort) eEventLogic.eEvent_TimelineStart, (byte) eEventSrcType.eEST_RenderView, 0, "timeline的信息");
                s_EventEngine.Subscibe(this, (ushort) eEventLogic.eEvent_TimelineDestroy, (byte) eEventSrcType.eEST_RenderView, 0, "timeline的信息");
                s_EventEngine.Subscibe(this, (ushort) eEventLogic.eEvent_ForcedLogout, (byte) eEventSrcType.eEST_GameLogicModule, 0, "强制登出");
            }
        }

        public void Start() {
        }

        public void Init() {
            TRACE.TraceLn("===timeline,Init");
            // Parents this object under the grandparent of the default main camera, so that camera
            // needs at least two ancestors.
            transform.SetParent(MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().transform.parent.parent);
            // Reuses the camera's existing brain or adds one. ResetCameraPos later destroys it.
            m_brain = MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().gameObject.GetComponent<CinemachineBrain>();
            if (m_brain == null) {
                m_brain = MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().gameObject.AddComponent<CinemachineBrain>();
            }
            ;
            mDirector = this.GetComponent<PlayableDirector>();
            // Without a PlayableDirector it logs and returns, so nothing is bound or played.
            if (mDirector == null) {
                TRACE.TraceLn("===不存在该Timeline组件！！！");
                return;
            }

            foreach (PlayableBinding pb in mDirector.playableAsset.outputs) {
                if (!bindingDict.ContainsKey(pb.streamName)) {
                    bindingDict.Add(pb.streamName, pb);
                }
            }

            Play();
        }

        public void Play() {
            foreach (KeyValuePair<string, PlayableBinding> pairs in bindingDict) {
                // Stream names are split on '_'. The first part picks the target kind, and a last
                // part of "Anim" binds the Animator instead of the GameObject. For example,
                // "Entity_1002_Anim" binds the Animator of the first entity with config ID 1002,
                // and "Player_Body" binds the hero creature's GameObject.
                string[] sourceName = pairs.Key.ToString().Split('_');
                if (sourceName[0] == "Player") {
                    if (sourceName[sourceName.Length - 1] == "Anim") {
                        mDirector.SetGenericBinding(pairs.Value.sourceObject, GetPlayerAnim());
                    } else {
                        mDirector.SetGenericBinding(pairs.Value.sourceObject, GetPlayerCreature()?.gameObject);
                    }
                }

                if (sourceName[0] == "Entity") {
                    if (sourceName[sourceName.Length - 1] == "Anim") {
                        // sourceName[1] must be an integer config ID, because int.Parse throws
                        // otherwise.
                        mDirector.SetGenericBinding(pairs.Value.sourceObject, GetEntityAnim(int.Parse(sourceName[1])));
                    } else {
                        mDirector.SetGenericBinding(pairs.Value.sourceObject, GetEntityCreature(int.Parse(sourceName[1]))?.gameObject);
                    }
                }

                if (sourceName[0] == "Cinemachine") {
                    // Any stream whose first part is "Cinemachine" binds the camera's brain. Names
                    // matching none of the three prefixes stay unbound.
                    mDirector.SetGenericBinding(pairs.Value.sourceObject, GetCinemachie());
                }
            }

            mDirector.Play();
            mDirector.stopped += MDirector_stopped;
            mDirector.played += MDirector_played;
        }

        private void MDirector_played(PlayableDirector obj) {
            TRACE.TraceLn("===timeline,当前timeline开始播放");
        }

        /// <summary>
        /// Runs when playback stops. If a destroy event already handled this object, only the end
        /// event and UI reset run. Otherwise the camera is reset and the object destroyed first.
        /// The end event carries this GameObject as its context.
        /// </summary>
        private void MDirector_stopped(PlayableDirector obj) {
            if (m_isDestroy == false) {
                ResetCameraPos();
                Destroy(this.gameObject);
                TRACE.TraceLn("===timeline,当前timeline播放完毕");
            }

            GHelp.FireExecute((UInt16) eEventLogic.eEvent_TimelineEnd,
                (byte) eEventSrcType.eEST_RenderView, 0, this.gameObject);
            ResetCamera();
        }

        /// <summary>
        /// Destroying the brain stops Cinemachine from driving the camera. The camera then returns
        /// to the origin with zero rotation and a field of view of 32.
        /// </summary>
        private void ResetCameraPos() {
            Destroy(MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().gameObject.GetComponent<CinemachineBrain>());
            MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().transform.SetPosition(Vector3.zero);
            MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().transform.localEulerAngles = Vector3.zero;
            MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera().fieldOfView = 32;
        }

        /// <summary>
        /// Walks from the hero to its tank part, the tank's entity view, the controller's owner and
        /// finally the creature. Each step assumes the previous one exists.
        /// </summary>
        private Creature GetPlayerCreature() {
            IPerson person = GHelp.GetHero();
            ITank _tank = null;
            var personTankPart = person.GetEntityPart((int)EntityPartId.PART_TANK_OWNER) as IPersonTankPart;
            _tank = personTankPart.GetTank();
            EntityView view = MonoBehaviourEX<EntityFactory>.Instance.getEntityViewByID(_tank.GetEntityViewID());
            CreatureController controller = view.creature.controller;
            Creature creature = MonoBehaviourEX<CreatureFactory>.Instance.GetCreature(controller.owner.creatureID);
            return creature;
        }

        private Animator GetPlayerAnim() {
            Creature creature = GetPlayerCreature();
            return creature.animCtrl;
        }

        private Creature GetEntityCreature(int configID) {
            // Only the first entity with the config ID is used. A null or empty list logs and
            // returns null, which reaches Play as a null binding.
            List<IEntity> npcList = GHelp.GetEntityClient().GetEntityWorld().GetByConfigID(configID);
            if (npcList == null || npcList.Count <= 0) {
                TRACE.TraceLn("===找不到配置ID为" + configID + "的对象");
                return null;
            }

            EntityView view = MonoBehaviourEX<EntityFactory>.Instance.getEntityViewByID(npcList[0].GetEntityViewID());
            CreatureController controller = view.creature.controller;
            Creature creature = MonoBehaviourEX<CreatureFactory>.Instance.GetCreature(controller.owner.creatureID);
            return creature;
        }

        private Animator GetEntityAnim(int configID) {
            Creature creature = GetEntityCreature(configID);
            return creature != null ? creature.animCtrl : null;
        }

        private CinemachineBrain GetCinemachie() {
            return m_brain;
        }

        public void OnExecute(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext) {
            switch (wEventID) {
                // Init runs for every start event received while this object is alive, and the
                // payload's Path is stored for unloading.
                case (UInt16) eEventLogic.eEvent_TimelineStart: {
                    opcode_timelineDef start = pContext as opcode_timelineDef;
                    m_path = start.Path;
                    TRACE.TraceLn("===timeline,创建");
                    Init();
                    m_isInit = true;
                    break;
                }

                case (UInt16) eEventLogic.eEvent_TimelineDestroy: {
                    opcode_timelineDef setting = pContext as opcode_timelineDef;
                    // Destroy requests are ignored unless their Obj is this GameObject.
                    // IsStopScript decides whether the camera is reset as well.
                    if (this.gameObject == setting.Obj) {
                        m_isDestroy = true;
                        if (setting.IsStopScript) {
                            ResetCameraPos();
                        }

                        Destroy(this.gameObject);
                    }

                    break;
                }
                case (UInt16) eEventLogic.eEvent_ForcedLogout: {
                    // Forced logout resets the camera, destroys this object and restores the UI
                    // camera unconditionally.
                    ResetCameraPos();
                    Destroy(this.gameObject);
                    ResetCamera();
                    break;
                }
            }
        }

        /// <summary>
        /// Hides the wait indicator and shows the UI camera again.
        /// </summary>
        private void ResetCamera() {
            GHelp.HideWait();
            MonoBehaviourEX<GlobalQualitySetting>.Instance.SetUICameraShow(true);
        }

        /// <summary>
        /// Unsubscribes with the same IDs as Awake, clears both flags, and unloads the timeline
        /// resource only when a path was received.
        /// </summary>
        public void OnDestroy() {
            TRACE.TraceLn("===timeline,被销毁");
            IEventEngine s_EventEngine = GHelp.GetEventEngine();
            if (s_EventEngine != null) {
                s_EventEngine.UnSubscibe(this, (ushort) eEventLogic.eEvent_TimelineStart, (byte) eEventSrcType.eEST_RenderView, 0);
                s_EventEngine.UnSubscibe(this, (ushort) eEventLogic.eEvent_TimelineDestroy, (byte) eEventSrcType.eEST_RenderView, 0);
                s_EventEngine.UnSubscibe(this, (ushort) eEventLogic.eEvent_ForcedLogout, (byte) eEventSrcType.eEST_GameLogicModule, 0);
            }

            m_isInit = false;
            m_isDestroy = false;
            if (!string.IsNullOrEmpty(m_path)) {
                GResources.UnLoad(m_path);
            }

            m_path = null;
        }
    }
}
