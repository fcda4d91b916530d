/*
 * Brings up the render side of the game as a module. Create attaches command handlers, the entity
 * factory, resource caches and a lighting effect manager to the global game object. It also starts
 * a coroutine that creates the scene manager by reflection and then registers render commands and
 * loads lighting and audio data. CreatingModules is the only signal that coroutine waits on.
 * Update passes changes of the lighting-effect optimize flag on to the effect factory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GLib.Common;
using GLib.Render.Scene;
using System.Reflection;
using System;

namespace GLib.Render
{
    public class RenderLoader : IRenderLoader
    {
        public float Progress
        {
            get { return m_Progress; }
            set { m_Progress = value; }
        }

        /// <summary>
        /// Static so that command handlers can reach it without a loader instance. It stays null
        /// until Create runs.
        /// </summary>
        public static LightingEffectManager sLightingEffectMgr = null;
        private static readonly string _LOAD_OTHERCONFIG_PATH = "Prefab/OtherConfig/_OtherConfig";

        private Transform m_Transform;
        private Transform m_effectManagerGO;

        public Transform GetEffectManagerGO()
        {
            return m_effectManagerGO;
        }
        // IModule
        public string ModuleName
        {
            get;
            set;
        }
        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }
        //------------------------------------------------------------
        bool bCreated = false;
        float m_Progress = 0;
        /// <summary>
        /// Maps each module type to its progress: -1 queued, 0 started, then values from
        /// GetProgress, 100 finished, and 999 one frame later. The table is emptied once all
        /// modules are done.
        /// </summary>
        Hashtable CreatingModules = new Hashtable();

        public bool Create()
        {
            m_Transform = GlobalGame.Instance.GlobalTransform;

            //other
            GameObject PrefabOtherConfig = GResources.Load<GameObject>(_LOAD_OTHERCONFIG_PATH);
            GameObject objOtherConfig = GameObject.Instantiate<GameObject>(PrefabOtherConfig);
            // The config object is placed beside the global transform, under that transform's
            // parent.
            objOtherConfig.transform.SetParent(m_Transform.parent);

            m_Transform.gameObject.AddComponent<RenderCommandHandler>();
            m_Transform.gameObject.AddComponent<EntityViewCommandHandler>();

            // 创建各子模块

            GlobalGame.Instance.StartCoroutineEx(CreateEnumerator());

            // CreateEnumerator waits at least one frame before it registers commands, so render
            // command registration always comes after Create has returned.
            m_Transform.gameObject.AddComponent<EntityFactory>();
            // Returning false here leaves in place the components already added and the coroutine
            // already started.
            if (!EntityFactory.Instance.Create()) return false;

            m_Transform.gameObject.AddComponent<ResourceCaches>();

            GameObject effectManager = new GameObject("EffectGroup");
            effectManager.transform.parent = m_Transform;
            m_effectManagerGO = effectManager.transform;
            sLightingEffectMgr = effectManager.AddComponent<LightingEffectManager>();
            sLightingEffectMgr.SetEffectsVisable(true);

            GHelp.FireExecute((ushort)LogicCMD.eCmd_SC_ModuleRenderLoadOK, (byte)EM_MESSAGE_TYPE.MT_EXECUTE, 0, null);
            return true;
        }

        public void SkinInit()
        {
            ZSkinManager.Instance.InitData();
        }

        public void Release()
        {
        }

        public void Update()
        {
            // Notifies the factory only when the flag differs from the last value seen. A call to
            // SetLightingEffectOptimize therefore takes effect on the next Update, and setting the
            // same value again does nothing.
            if (!mbLastEnabledLightingEffectOptimize.Equals(mbEnabledLightingEffectOptimize))
            {
                mbLastEnabledLightingEffectOptimize = mbEnabledLightingEffectOptimize;
                LightingEffectFactory.Instance.OnOptimizeEnabledChange(mbEnabledLightingEffectOptimize);
            }
        }

        public void FixedUpdate()
        {

        }

        public void LateUpdate()
        {

        }

        private bool mbEnabledLightingEffectOptimize = true;
        private bool mbLastEnabledLightingEffectOptimize = true;
        public bool GetLightingEffectOptimize()
        {
            return mbEnabledLightingEffectOptimize;
        }
        public bool SetLightingEffectOptimize(bool bOptimize)
        {
            // Returns the value just stored, not the previous one.
            return mbEnabledLightingEffectOptimize = bOptimize;
        }

        IEnumerator CreateEnumerator()
        {
            bCreated = false;

            // 创建并初始化其他模块
            Type[] types = new Type[] { 
                    typeof(GLib.Render.Scene.SceneManager),
                };
            CreateModulesAsyn(types);
            // Polls once per frame until the module coroutine empties CreatingModules at its end.
            while (true)
            {
                yield return new WaitForEndOfFrame();
                bool bOK = CreatingModules.Count == 0;
                if (bOK)
                    break;
            }

            // Handlers are registered only after every listed module is created, so scene commands
            // find SceneManager already in place.
            MonoBehaviourEX<RenderCommandHandler>.Instance.InitData();

            yield return new WaitForSeconds(0.1f);
            LightingEffectFactory.Instance.LoadLightingEffectData(true);
            AudioAssetManager.Instance.LoadAudioAD();
        }

        void CreateModulesAsyn(Type[] types)
        {
            GlobalGame.Instance.StartCoroutineEx(CreateModulesEnumerator(types));
        }

        IEnumerator CreateModulesEnumerator(Type[] types)
        {
            // All types are entered at -1 first, so the table stays non-empty for the whole run
            // and not only while a module is in progress.
            CreatingModules.Clear();
            //---------------
            foreach (Type type in types)
            {
                if (type == null) continue;
                int progress = -1;
                CreatingModules[type] = progress;
            }
            //---------------
            foreach (Type type in types)
            {
                if (type == null) continue;
                {
                    int progress = 0;
                    CreatingModules[type] = progress;
                }
                string strType = type.ToString();
                TRACE.TraceLn("initialization " + strType + " begin!");
                int t1 = Api.GetTickCount();
                Component com = m_Transform.gameObject.GetComponent(type);
                if (com == null)
                    com = m_Transform.gameObject.AddComponent(type);
                if (com != null)
                {
                    MethodInfo miasyn = type.GetMethod("CreateAsyn");
                    MethodInfo miprogress = type.GetMethod("GetProgress");
                    MethodInfo mi = type.GetMethod("Create");
                    // The asynchronous path needs both CreateAsyn and GetProgress, and it polls
                    // GetProgress each frame until the result is 100 or more. Otherwise Create is
                    // called once. Any return value of either method is ignored.
                    if (miasyn != null && miprogress != null)
                    {
                        miasyn.Invoke(com, null);
                        while (true)
                        {
                            yield return new WaitForEndOfFrame();
                            // GetProgress must return an int, or the unboxing cast throws.
                            int progress = (int)miprogress.Invoke(com, null);
                            CreatingModules[type] = progress;
                            if (progress >= 100) break;
                        }
                    }
                    else if (mi != null)
                    {
                        mi.Invoke(com, null);
                    }
                }
                int t2 = Api.GetTickCount();
                int dt = t2 - t1;
                if (com != null)
                    TRACE.TraceLn("initialization " + strType + " end ok! time=" + dt + "ms");
                else
                    TRACE.ErrorLn("initialization " + strType + " end fail! time=" + dt + "ms");
                //------
                {
                    int progress = 100;
                    CreatingModules[type] = progress;
                }
                yield return new WaitForEndOfFrame();
                {
                    // For one asynchronous module the value runs -1, 0, then reported values such
                    // as 40 and 100, then 100, and 999 a frame later.
                    int progress = 999;
                    CreatingModules[type] = progress;
                }
            }
            CreatingModules.Clear();
        }

        public IEntityFactory GetEntityFactory()
        {
            return MonoBehaviourEX<EntityFactory>.Instance;
        }
    }
}
