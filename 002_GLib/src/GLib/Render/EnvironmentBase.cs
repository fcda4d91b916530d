using System.Collections.Generic;
using UnityEngine;

namespace GLib.Render
{
    public class EnvironmentBase : MonoBehaviour
    {
        public enum EnvironmentType
        {
            Day,
            Night,
            Effect1,
            Effect2,
            Effect3,
            Effect4,
            Effect5,
            Effect6,
            Effect7,
            Effect8,
            Effect9,
            Effect10,
        }

        [System.Serializable]
        public class EnvironmentConfig
        {
            public EnvironmentType envType;
            public Material skybox;
            public Cubemap envReflection;
            public float refletionIntensity = 1f; //环境光强度 默认值
            public Light MainLight;          //场景主光源
            [HideInInspector]
            public string bakedDataPath;
            public bool enableDistanceFog;
            public bool enableHeightFog;
            [ShowWithCondition("enableDistanceFog", true)]
            public Color distanceFogColor = Color.white;
            [ShowWithCondition("enableDistanceFog", true)]
            public float distanceFogStart = 0;
            [ShowWithCondition("enableDistanceFog", true)]
            public float distanceFogEnd = 50;
            [ShowWithCondition("enableHeightFog", true)]
            public Color heightFogColor = Color.white;
            [ShowWithCondition("enableHeightFog", true)]
            public float heightFogStart = 0;
            [ShowWithCondition("enableHeightFog", true)]
            public float heightFogEnd = 50;

            [System.NonSerialized]
            public LightingData bakedData;
        }

        public Camera m_sceneCamera;                //场景相机
        public Light m_mainLight;                   //场景主光源
        public bool m_isOpenPost = true;
        public float m_postEffectWeight = 1f;
        public ResourceRef m_postEffect;                 //后处理

        public List<EnvironmentConfig> environmentConfigs;

        private bool m_sceneLightIsShow = false;
        private List<IEnvironment> m_EnvironmentListeners = new List<IEnvironment>();

        [SerializeField]
        EnvironmentType m_CurrentEnviromentType;

        EnvironmentConfig m_CurrentEnvironmentConfig;
        EnvironmentConfig m_LastEnvironmentConfig;

        public virtual void Awake()
        {
            if (m_mainLight != null) m_sceneLightIsShow = m_mainLight.gameObject.activeSelf;
        }

        public virtual void Start()
        { }

        public void ResetSceneLight()
        {
            if (m_mainLight != null) m_mainLight.gameObject.SetActive(m_sceneLightIsShow);
        }

        public virtual void LoadCurrentEnvironment()
        {
            m_CurrentEnvironmentConfig = GetCurrentEnvironmentConfig();
            if (m_CurrentEnvironmentConfig != null && !string.IsNullOrEmpty(m_CurrentEnvironmentConfig.bakedDataPath))
            {
                GResources.LoadAsync<LightingData>(m_CurrentEnvironmentConfig.bakedDataPath, OnLightingDatatLoaded, RunnablePriority.Default, true);
            }
            else
            {
                ApplyEnvironmentGlobalSeeting(m_CurrentEnvironmentConfig);
            }
        }

        public virtual void OnDestroy()
        {
        }

        public void RegEnvironmentListener(IEnvironment listener)
        {
            m_EnvironmentListeners.Add(listener);
        }

        public void UnRegEnvironmentListener(IEnvironment listener)
        {
            m_EnvironmentListeners.Remove(listener);
        }

        public void ChangeEnvironment(EnvironmentType targetType)
        {
            if (m_CurrentEnvironmentConfig != null)
            {
                if (m_CurrentEnvironmentConfig.envType == targetType)
                {
                    return;
                }
            }

            m_LastEnvironmentConfig = m_CurrentEnvironmentConfig;
            m_CurrentEnviromentType = targetType;

            LoadCurrentEnvironment();
        }

        /// <summary>
        /// 获取物体当前环境中的光照附加数据
        /// </summary>
        public LightingData.AdorningLightData GetAdorningLightData(int adorningID)
        {
            LightingData.AdorningLightData lightData = null;
            if (m_CurrentEnvironmentConfig != null && m_CurrentEnvironmentConfig.bakedData != null)
            {
                m_CurrentEnvironmentConfig.bakedData.TryGetAdorningLightData(Adorning.GetBaseIDFromAdornignID(adorningID), out lightData);
            }

            return lightData;
        }
        void ApplyEnvironmentGlobalSeeting(EnvironmentConfig config)
        {
            if (config == null)
            {
                return;
            }

            for (int i = 0; i < m_EnvironmentListeners.Count; i++)
            {
                m_EnvironmentListeners[i].OnEnviromnentChanged();
            }

            RenderSettings.skybox = config.skybox;
            RenderSettings.customReflection = config.envReflection;
            RenderSettings.reflectionIntensity = config.refletionIntensity;

            m_mainLight = config.MainLight;
        }
                
        public EnvironmentType GetCurrentEnvironmentType()
        {
            return m_CurrentEnviromentType;
        }
        public EnvironmentConfig GetCurrentEnvironmentConfig()
        {
            if (environmentConfigs == null || environmentConfigs.Count == 0)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < environmentConfigs.Count; i++)
                {
                    EnvironmentConfig config = environmentConfigs[i];
                    if (config.envType == m_CurrentEnviromentType)
                    {
                        return config;
                    }
                }
                return null;
            }
        }

        void ApplyEnvionmentBakedData(EnvironmentConfig config)
        {
            if (config == null || config.bakedData == null)
            {
                return;
            }

            LightmapData[] lightmapDatas = new LightmapData[config.bakedData.texDatas.Length];
            for (int i = 0; i < lightmapDatas.Length; i++)
            {
                lightmapDatas[i] = new LightmapData();
                lightmapDatas[i].lightmapColor = config.bakedData.texDatas[i].lightmapColor;
                lightmapDatas[i].lightmapDir  = config.bakedData.texDatas[i].lightmapDir;
                lightmapDatas[i].shadowMask = config.bakedData.texDatas[i].shadowMask;
            }

            LightmapSettings.lightmaps = lightmapDatas;
            LightmapSettings.lightmapsMode = config.bakedData.lightmapsMode;
            LightmapSettings.lightProbes = config.bakedData.lightProbes;
        }

        private void OnLightingDatatLoaded(string path, LightingData bakedData)
        {
            if (!path.Equals(m_CurrentEnvironmentConfig.bakedDataPath))
            {
                GResources.UnLoad(path, true);
                return;
            }

            if (bakedData != null)
            {
                bakedData.InitData();
                m_CurrentEnvironmentConfig.bakedData = bakedData;
                ApplyEnvironmentGlobalSeeting(m_CurrentEnvironmentConfig);
                ApplyEnvionmentBakedData(m_CurrentEnvironmentConfig);

                if (m_LastEnvironmentConfig != null && m_LastEnvironmentConfig.bakedData != null)
                {
                    GResources.UnLoad(m_LastEnvironmentConfig.bakedDataPath, true);
                }                
            }
        }

        void OnMainCameraChanged(Camera camera)
        {
            if (m_CurrentEnvironmentConfig != null && (m_CurrentEnvironmentConfig.enableDistanceFog || m_CurrentEnvironmentConfig.enableHeightFog))
            {
                Color fogColor = Color.black;
                if (m_CurrentEnvironmentConfig.enableHeightFog)
                {
                    fogColor = m_CurrentEnvironmentConfig.heightFogColor;
                }

                if (m_CurrentEnvironmentConfig.enableDistanceFog)
                {
                    if(m_CurrentEnvironmentConfig.enableHeightFog && m_CurrentEnvironmentConfig.heightFogEnd < m_CurrentEnvironmentConfig.distanceFogEnd)
                    {
                    }
                    else
                    {
                        fogColor = m_CurrentEnvironmentConfig.distanceFogColor;
                    }

                    camera.backgroundColor = fogColor;
                }
            }
        }

#if UNITY_EDITOR
        [ContextMenu("Apply Current Environment")]
        public bool ApplyCurrentEnvironmentInEditor()
        {
            m_EnvironmentListeners.Clear();

            m_CurrentEnvironmentConfig = GetCurrentEnvironmentConfig();
            if (m_CurrentEnvironmentConfig == null)
            {
                Debug.LogWarning("Can't find the config for environment type:" + m_CurrentEnviromentType.ToString());
                return false;
            }

            ApplyEnvironmentGlobalSeeting(m_CurrentEnvironmentConfig);

            if (!string.IsNullOrEmpty(m_CurrentEnvironmentConfig.bakedDataPath))
            {
                var bakedData = GResources.Load<LightingData>(m_CurrentEnvironmentConfig.bakedDataPath);
                if (bakedData != null)
                {
                    m_CurrentEnvironmentConfig.bakedData = bakedData;
                    ApplyEnvionmentBakedData(m_CurrentEnvironmentConfig);
                    bakedData.InitData();
                    
                    //应用已存在额外物体的烘焙数据
                    Adorning[] adornings = FindObjectsOfType<Adorning>();
                    foreach(var adorning in adornings)
                    {
                        LightingData.AdorningLightData bakedLightData;
                        if (bakedData.TryGetAdorningLightData(Adorning.GetBaseIDFromAdornignID(adorning.id), out bakedLightData))
                        {
                            adorning.InitLightmapData(bakedLightData);
                        }
                    }
                }
            }
            else                
            {
                ResetEnvionmentBakedData();
                //重置已存在额外物体的烘焙数据
                Adorning[] adornings = FindObjectsOfType<Adorning>();
                foreach (var adorning in adornings)
                {
                    adorning.ResetLightmapDatas();
                }
            }

            var record = GetComponent<LightingBakeRecord>();
            if (record != null)
            {                                                           
                Light[] lights = FindObjectsOfType<Light>();
                record.ApplyToScene(m_CurrentEnviromentType, lights);
            }

            return true;
        }

        void ResetEnvionmentBakedData()
        {
            LightmapSettings.lightmaps = null;
        }
#endif
    }
}
