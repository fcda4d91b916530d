/*
 * Loads a table that maps environment ids to asset paths, applies a chosen environment asset to
 * Unity's global RenderSettings and the main light, and keeps a snapshot so the scene can be put
 * back. LoadEnvironmentID must complete before any SetEnvironment load can go ahead, because the
 * coroutines that SetEnvironment starts wait on the flag that the table load sets. SetEnvironment
 * first copies the current settings into the snapshot, then loads the asset by its path and
 * applies it. ReSetEnvironment applies the snapshot instead. Both apply overloads write the same
 * fields in the same order: one reads from the ScriptableObject and the other from the plain
 * snapshot class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;

namespace GLib.Render
{
    public class EnvironmentAssetManager : Singleton<EnvironmentAssetManager>
    {
        /// <summary>
        /// Resource path of the records asset that lists each environment id with its asset path;
        /// it is unloaded once the table has been filled.
        /// </summary>
        private const string RecordFilePath = "ScriptableObject/Environment/EnvironmentAssetRecords";

        /// <summary>
        /// Gates loadEnvironment: it is cleared at the start of every LoadEnvironmentID call and
        /// set once the table is ready, so loads started in between wait instead of looking up an
        /// empty map.
        /// </summary>
        private bool m_bInitLoad = false;
        private Dictionary<int, string> m_EnvironmentAssetMap = new Dictionary<int, string>();

        /// <summary>
        /// Snapshot that each SetEnvironment call overwrites, so ReSetEnvironment restores only the
        /// settings captured at the most recent call.
        /// </summary>
        private EnvironmentAsset m_BeforeEnvironmentAsset = new EnvironmentAsset();
        /// <summary>
        /// When the table already holds entries it is not reloaded and the callback runs
        /// synchronously; otherwise the table is loaded on a coroutine and the callback runs later
        /// from there.
        /// </summary>
        public void LoadEnvironmentID(UnityAction unityAction)
        {
            m_bInitLoad = false;
            if (m_EnvironmentAssetMap.Count == 0)
            {
                GLib.Common.GlobalGame.Instance.StartCoroutineEx(LoadEnvironmentIDAsync(unityAction));
            }
            else
            {
                m_bInitLoad = true;
                unityAction();
            }
        }
        
        private System.Collections.IEnumerator LoadEnvironmentIDAsync(UnityAction unityAction)
        {
            // Loaded at low priority; if the records asset is missing or of another type, the map
            // stays empty, but the flag is still set and the callback still runs.
            var req = GResources.LoadAsync<UnityEngine.Object>(RecordFilePath, RunnablePriority.Low, true);
            yield return req;
            // Cleared after the load so the Add calls below cannot meet an id already present from
            // an earlier or overlapping load.
            m_EnvironmentAssetMap.Clear();
            var data = req.asset as AssetRecordsData;
            req.Recycle();

            if (data != null)
            {
                for (int i = 0; i < data.assetRecords.Count; i++)
                {
                    // Dictionary.Add throws on a repeated id, so every id in the records must be
                    // unique, or the coroutine stops here and never sets the flag or calls the
                    // callback.
                    m_EnvironmentAssetMap.Add(data.assetRecords[i].id, data.assetRecords[i].path);
                }
            }
            m_bInitLoad = true;
            unityAction();
            // Unloaded only after the ids and paths have been copied into the map and the callback
            // has run.
            GResources.UnLoad(RecordFilePath, false);
        }
        //加载并应用环境
        public void SetEnvironment(int environmentId, OnEnvironmentAssetLoaded callback)
        {
            // Taken synchronously before the coroutine starts, so the snapshot holds the settings
            // at call time, not at the moment the asset finishes loading.
            GetBeforeEnvironmentData();
            GLib.Common.GlobalGame.Instance.StartCoroutineEx(loadEnvironment(environmentId, callback));
        }
        //重置对应场景环境设置
        public void ReSetEnvironment()
        {
            ApplyEnvironmentGlobalSeeting(m_BeforeEnvironmentAsset);
        }
        private System.Collections.IEnumerator loadEnvironment(int environmentId, OnEnvironmentAssetLoaded callback)
        {
            // Suspends until the id table is ready; if LoadEnvironmentID is never called, this
            // coroutine keeps waiting.
            yield return new WaitUntil(() => m_bInitLoad == true);

            string assetPath;
            // An unknown id leaves assetPath null, so nothing is applied and the callback is never
            // called.
            m_EnvironmentAssetMap.TryGetValue(environmentId, out assetPath);
            if(!string.IsNullOrEmpty(assetPath))
            {
                var req = MonoBehaviourEX<ResourceCaches>.Instance.GetResourceAsync<EnvironmentAssetObject>(assetPath);
                yield return req;
                // Keeps yielding one frame at a time in case yielding the request returned before
                // it finished.
                while(!req.isDone)
                {
                    yield return null;
                }
                // Applied before the callback runs, so the callback already sees the new
                // RenderSettings; the request is recycled only after the callback returns.
                ApplyEnvironmentGlobalSeeting(req.asset);
                if (callback != null)
                {
                    callback(req.asset);
                }
                req.Recycle();
            }
        }

        //应用环境配置给Scene并返回
        private void ApplyEnvironmentGlobalSeeting(EnvironmentAssetObject environmentAssetObject)
        {
            //天空盒颜色
            RenderSettings.skybox = environmentAssetObject.SkyboxMaterial;

            //主光
            if (environmentAssetObject.SunSource != null)
                MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainLight = environmentAssetObject.SunSource;

                

            //环境光
            RenderSettings.ambientMode = environmentAssetObject.Source;
            // Only the fields for the chosen ambient mode are written; with Trilight, for example,
            // the intensity multiplier and the flat ambient color stay as RenderSettings had them.
            switch (environmentAssetObject.Source)
            {
                case AmbientMode.Skybox:
                    RenderSettings.ambientIntensity = environmentAssetObject.IntensityMultiplier;
                    break;
                case AmbientMode.Trilight:
                    RenderSettings.ambientSkyColor = environmentAssetObject.SkyColor;
                    RenderSettings.ambientEquatorColor = environmentAssetObject.EquatorColor;
                    RenderSettings.ambientGroundColor = environmentAssetObject.GroundColor;
                    break;
                case AmbientMode.Flat:
                    RenderSettings.ambientLight = environmentAssetObject.AmbientColor;
                    break;
                default:
                    break;
            }

            //环境反射
            RenderSettings.defaultReflectionMode = environmentAssetObject.EnvironmentLightingSource;
            // Modes other than Skybox and Custom change no extra setting, while intensity and
            // bounces below are written in every mode.
            switch (environmentAssetObject.EnvironmentLightingSource)
            {
                case DefaultReflectionMode.Skybox:
                    RenderSettings.defaultReflectionResolution = (int)environmentAssetObject.Resolution;
                    break;
                case DefaultReflectionMode.Custom:
                    RenderSettings.customReflection = environmentAssetObject.Cubemap;
                    break;
            }
            RenderSettings.reflectionIntensity = environmentAssetObject.reflectionIntensity;
            RenderSettings.reflectionBounces = environmentAssetObject.reflectionBounces;

            //迷雾
            RenderSettings.fog = environmentAssetObject.Fog;
            // With Fog false only the fog toggle is written, and RenderSettings keeps its previous
            // fog color, mode and density.
            if (environmentAssetObject.Fog)
            {
                RenderSettings.fogColor = environmentAssetObject.FogColor;
                RenderSettings.fogMode = environmentAssetObject.Mode;
                RenderSettings.fogDensity = environmentAssetObject.Density;
            }

            //耀斑系统
            RenderSettings.haloStrength = environmentAssetObject.HaloStrength;
            RenderSettings.flareFadeSpeed = environmentAssetObject.FlareFadeSpeed;
            RenderSettings.flareStrength = environmentAssetObject.FlareStrength;
        }
        /// <summary>
        /// Copies each RenderSettings value into the snapshot using the same per-mode branches as
        /// the apply steps. When the main light is null, the snapshot keeps its earlier SunSource.
        /// </summary>
        private void GetBeforeEnvironmentData()
        {
            //天空盒颜色
            m_BeforeEnvironmentAsset.SkyboxMaterial = RenderSettings.skybox;

            //主光
            if (MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainLight != null)
                m_BeforeEnvironmentAsset.SunSource = MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainLight;

            //环境光
            m_BeforeEnvironmentAsset.Source = RenderSettings.ambientMode;
            switch (m_BeforeEnvironmentAsset.Source)
            {
                case AmbientMode.Skybox:
                    m_BeforeEnvironmentAsset.IntensityMultiplier = RenderSettings.ambientIntensity;
                    break;
                case AmbientMode.Trilight:
                    m_BeforeEnvironmentAsset.SkyColor = RenderSettings.ambientSkyColor;
                    m_BeforeEnvironmentAsset.EquatorColor = RenderSettings.ambientEquatorColor;
                    m_BeforeEnvironmentAsset.GroundColor = RenderSettings.ambientGroundColor;
                    break;
                case AmbientMode.Flat:
                    m_BeforeEnvironmentAsset.AmbientColor = RenderSettings.ambientLight;
                    break;
                default:
                    break;
            }

            //环境反射
            m_BeforeEnvironmentAsset.EnvironmentLightingSource = RenderSettings.defaultReflectionMode;
            switch (m_BeforeEnvironmentAsset.EnvironmentLightingSource)
            {
                case DefaultReflectionMode.Skybox:
                    // The integer resolution is cast straight into EMResolution, so the value is
                    // kept and written back unchanged even if no enum member matches it.
                    m_BeforeEnvironmentAsset.Resolution = (EMResolution)RenderSettings.defaultReflectionResolution;
                    break;
                case DefaultReflectionMode.Custom:
                    m_BeforeEnvironmentAsset.Cubemap = RenderSettings.customReflection;
                    break;
            }
            m_BeforeEnvironmentAsset.reflectionIntensity = RenderSettings.reflectionIntensity;
            m_BeforeEnvironmentAsset.reflectionBounces = RenderSettings.reflectionBounces;

            //迷雾
            m_BeforeEnvironmentAsset.Fog = RenderSettings.fog;
            // Captured even when fog is off, although the apply step writes these back only when
            // Fog is true.
            m_BeforeEnvironmentAsset.FogColor = RenderSettings.fogColor;
            m_BeforeEnvironmentAsset.Mode = RenderSettings.fogMode;
            m_BeforeEnvironmentAsset.Density = RenderSettings.fogDensity;

            //耀斑系统
            m_BeforeEnvironmentAsset.HaloStrength = RenderSettings.haloStrength;
            m_BeforeEnvironmentAsset.FlareFadeSpeed = RenderSettings.flareFadeSpeed;
            m_BeforeEnvironmentAsset.FlareStrength = RenderSettings.flareStrength;
        }

        /// <summary>
        /// Same steps as the overload above, but reading from the plain snapshot class;
        /// ReSetEnvironment is its only caller here.
        /// </summary>
        private void ApplyEnvironmentGlobalSeeting(EnvironmentAsset environmentAssetObject)
        {
            //天空盒颜色
            RenderSettings.skybox = environmentAssetObject.SkyboxMaterial;

            //主光
            if (environmentAssetObject.SunSource != null)
                MonoBehaviourEX<GlobalQualitySetting>.Instance.m_mainLight = environmentAssetObject.SunSource;

            //环境光
            RenderSettings.ambientMode = environmentAssetObject.Source;
            switch (environmentAssetObject.Source)
            {
                case AmbientMode.Skybox:
                    RenderSettings.ambientIntensity = environmentAssetObject.IntensityMultiplier;
                    break;
                case AmbientMode.Trilight:
                    RenderSettings.ambientSkyColor = environmentAssetObject.SkyColor;
                    RenderSettings.ambientEquatorColor = environmentAssetObject.EquatorColor;
                    RenderSettings.ambientGroundColor = environmentAssetObject.GroundColor;
                    break;
                case AmbientMode.Flat:
                    RenderSettings.ambientLight = environmentAssetObject.AmbientColor;
                    break;
                default:
                    break;
            }

            //环境反射
            RenderSettings.defaultReflectionMode = environmentAssetObject.EnvironmentLightingSource;
            switch (environmentAssetObject.EnvironmentLightingSource)
            {
                case DefaultReflectionMode.Skybox:
                    RenderSettings.defaultReflectionResolution = (int)environmentAssetObject.Resolution;
                    break;
                case DefaultReflectionMode.Custom:
                    RenderSettings.customReflection = environmentAssetObject.Cubemap;
                    break;
            }
            RenderSettings.reflectionIntensity = environmentAssetObject.reflectionIntensity;
            RenderSettings.reflectionBounces = environmentAssetObject.reflectionBounces;

            //迷雾
            RenderSettings.fog = environmentAssetObject.Fog;
            if (environmentAssetObject.Fog)
            {
                RenderSettings.fogColor = environmentAssetObject.FogColor;
                RenderSettings.fogMode = environmentAssetObject.Mode;
                RenderSettings.fogDensity = environmentAssetObject.Density;
            }

            //耀斑系统
            RenderSettings.haloStrength = environmentAssetObject.HaloStrength;
            RenderSettings.flareFadeSpeed = environmentAssetObject.FlareFadeSpeed;
            RenderSettings.flareStrength = environmentAssetObject.FlareStrength;

        }
        /// <summary>
        /// Receives the loaded asset after it has been applied to RenderSettings.
        /// </summary>
        public delegate void OnEnvironmentAssetLoaded(EnvironmentAssetObject Asset);

    }
}
