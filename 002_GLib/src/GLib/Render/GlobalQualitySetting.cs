/*
 * Holds the shared main camera, main light and UI camera, and copies a scene's own camera and
 * light settings onto them, so every scene renders through the same objects. ResetEnvironment
 * mirrors the scene light into m_mainLight and hides the source. It then copies lens settings to
 * m_mainCamera, may send a hero-move event, and finally switches post-processing on or off. The
 * PostProcessLayer and PostProcessVolume it finds or adds are cached in private fields and reused
 * by later calls.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace GLib.Render
{
    public class GlobalQualitySetting : MonoBehaviourEX<GlobalQualitySetting>
    {
        /// <summary>
        /// Shared camera whose lens settings ResetEnvironment overwrites and on which
        /// post-processing components are placed; it must be set before ResetEnvironment runs with
        /// post-processing on.
        /// </summary>
        public Camera m_mainCamera;

        /// <summary>
        /// ResetEnvironment, ResetEnvironmentLight and SetMainLightColor all write to this light
        /// without a null check, so it must be assigned before they run.
        /// </summary>
        public Light m_mainLight;

        public Camera m_uiCamera;

        public HighlightingEffect m_HighlightingEffect;

        public Camera UICamera
        {
            get => m_uiCamera;
        }

        public Camera MainCamera
        {
            get => m_mainCamera;
        }

        public Light MainLight
        {
            get => m_mainLight;
        }

        public override void Awake()
        {
            base.Awake();
            // Subshaders with a LOD above 300 are skipped for every shader, and 60 frames per
            // second is requested.
            Shader.globalMaximumLOD = 300;
            Application.targetFrameRate = 60;
        }
        public void Start()
        {

        }

        public float GetCurentVistanceScaleFact()
        {
            return 1.0f;
        }

        /// <summary>
        /// Only swaps the reference; post-processing components already cached stay on the previous
        /// camera.
        /// </summary>
        public void SetMainCamera(Camera mainCamera)
        {
            m_mainCamera = mainCamera;
        }

        /// <summary>
        /// 配置场景相机和灯光
        /// </summary>
        public void ResetEnvironment(Camera sceneCamera, Light sceneLight, bool openPost = false, string postPath = "", float weight = 1)
        {
            // A given light's active state is mirrored onto m_mainLight. Only when the scene light
            // is active are its settings copied and its own GameObject deactivated, so m_mainLight
            // lights the scene in its place.
            if (sceneLight != null)
            {
                m_mainLight.gameObject.SetActive(sceneLight.gameObject.activeSelf);
                if (sceneLight.gameObject.activeSelf)
                {
                    m_mainLight.type = sceneLight.type;
                    m_mainLight.color = sceneLight.color;
                    m_mainLight.intensity = sceneLight.intensity;
                    m_mainLight.cullingMask = sceneLight.cullingMask;
                    m_mainLight.transform.localPosition = sceneLight.transform.localPosition;
                    m_mainLight.transform.localEulerAngles = sceneLight.transform.localEulerAngles;
                    sceneLight.gameObject.SetActive(false);
                    m_mainLight.shadows = sceneLight.shadows;
                    // Shadow tuning is copied only when shadows are on; with LightShadows.None the
                    // main light keeps its earlier strength, bias and resolution.
                    if (sceneLight.shadows == LightShadows.Soft || sceneLight.shadows == LightShadows.Hard)
                    {
                        m_mainLight.shadowStrength = sceneLight.shadowStrength;
                        m_mainLight.shadowBias = sceneLight.shadowBias;
                        m_mainLight.shadowNormalBias = sceneLight.shadowNormalBias;
                        m_mainLight.shadowNearPlane = sceneLight.shadowNearPlane;
                        m_mainLight.shadowResolution = sceneLight.shadowResolution;
                    }
                }
            }
            else
            {
                m_mainLight.gameObject.SetActive(false);
            }

            if (sceneCamera != null && m_mainCamera != null)
            {
                m_mainCamera.allowHDR = sceneCamera.allowHDR;
                m_mainCamera.fieldOfView = sceneCamera.fieldOfView;
                m_mainCamera.farClipPlane = sceneCamera.farClipPlane;
                m_mainCamera.nearClipPlane = sceneCamera.nearClipPlane;
            }

            // The hero is moved to the scene camera only when a scene camera is given.
            if (CanMoveHero && sceneCamera != null)
            {
                // The event carries the scene camera's world position and Euler angles as the
                // target, with the animation flag cleared.
                SEventHeroMove h = new SEventHeroMove();
                h.vTragetPos = sceneCamera.transform.position;
                h.vTragetEul = sceneCamera.transform.eulerAngles;
                h.bAnimation = false;
                GHelp.FireExecute((ushort)BaseMainLogic.Code.Common, (byte)EventID.E_HeroMove, (uint)0, h);
            }

            // Post-processing is turned on only when openPost is true and a profile path is given;
            // an empty path falls to the else branch and disables both components.
            if (openPost && !string.IsNullOrEmpty(postPath))
            {
                // The layer is looked up once and an existing component is reused; only a freshly
                // added layer gets these resources and settings, with volumeLayer -1 covering
                // every layer and FXAA in fast mode.
                if (m_postProcessLayer == null)
                {
                    m_postProcessLayer = m_mainCamera.GetComponent<PostProcessLayer>();
                    if (m_postProcessLayer == null)
                    {
                        m_postProcessLayer = m_mainCamera.gameObject.AddComponent<PostProcessLayer>();
                        m_postProcessLayer.Init(GResources.Load<PostProcessResources>("ScriptableObject/PostEffectConfig/PostProcessResources"));
                        m_postProcessLayer.volumeTrigger = m_mainCamera.transform;
                        m_postProcessLayer.volumeLayer = -1;
                        m_postProcessLayer.fastApproximateAntialiasing.fastMode = true;
                        m_postProcessLayer.stopNaNPropagation = false;
                        m_postProcessLayer.antialiasingMode = PostProcessLayer.Antialiasing.FastApproximateAntialiasing;
                    }
                }
                m_postProcessLayer.enabled = true;
                // A volume found on the camera keeps its own profile on first use; one added here
                // becomes global with the postPath profile, and later calls reload the profile
                // from postPath.
                if (m_processVolume == null)
                {
                    m_processVolume = m_mainCamera.GetComponent<PostProcessVolume>();
                    if (m_processVolume == null)
                    {
                        m_processVolume = m_mainCamera.gameObject.AddComponent<PostProcessVolume>();
                        m_processVolume.isGlobal = true;
                        m_processVolume.profile = GResources.Load<PostProcessProfile>(postPath);
                    }
                }
                else
                {
                    m_processVolume.enabled = true;
                    m_processVolume.profile = GResources.Load<PostProcessProfile>(postPath);
                }
                m_processVolume.weight = weight;
            }
            else
            {
                // Components are only disabled, not destroyed, so a later call re-enables them
                // through the cached references.
                if (m_processVolume != null)
                {
                    m_processVolume.enabled = false;
                }
                if (m_postProcessLayer != null)
                {
                    m_postProcessLayer.enabled = false;
                }
            }
        }

        private PostProcessLayer m_postProcessLayer = null;

        private PostProcessVolume m_processVolume = null;

        /// <summary>
        /// 配置场景灯
        /// </summary>
        public void ResetEnvironmentLight(Light sceneLight)
        {
            // Same copy as ResetEnvironment plus renderMode, but neither light's active state
            // changes and a null light changes nothing.
            if (sceneLight != null)
            {
                m_mainLight.type = sceneLight.type;
                m_mainLight.color = sceneLight.color;
                m_mainLight.intensity = sceneLight.intensity;
                m_mainLight.cullingMask = sceneLight.cullingMask;
                m_mainLight.renderMode = sceneLight.renderMode;
                m_mainLight.transform.localPosition = sceneLight.transform.localPosition;
                m_mainLight.transform.localEulerAngles = sceneLight.transform.localEulerAngles;                
                m_mainLight.shadows = sceneLight.shadows;
                if (sceneLight.shadows == LightShadows.Soft || sceneLight.shadows == LightShadows.Hard)
                {
                    m_mainLight.shadowStrength = sceneLight.shadowStrength;
                    m_mainLight.shadowBias = sceneLight.shadowBias;
                    m_mainLight.shadowNormalBias = sceneLight.shadowNormalBias;
                    m_mainLight.shadowNearPlane = sceneLight.shadowNearPlane;
                    m_mainLight.shadowResolution = sceneLight.shadowResolution;

                }
            }
        }

        public void ReceivedMemoryWarning(string msg)
        {
            TRACE.WarningLn("ReceivedMemoryWarning. Clear Unused Resources.");
            System.GC.Collect();
        }

        public void SetMainLightColor(Color color)
        {
            m_mainLight.color = color;
        }

        public void SetUICameraShow(bool isShow)
        {
            m_uiCamera.gameObject.SetActive(isShow);
        }

        public void RemoveUIMask()
        {
            // Clears the UI layer bit in the culling mask so the UI camera stops drawing that
            // layer; AddUIMask sets the same bit back.
            m_uiCamera.cullingMask = m_uiCamera.cullingMask &= ~(1 << (byte)ELayer.UI);
        }
        public void AddUIMask()
        {
            m_uiCamera.cullingMask = m_uiCamera.cullingMask |= (1 << (byte)ELayer.UI);
        }

        /// <summary>
        /// Checked by ResetEnvironment before sending the hero-move event; false keeps the hero
        /// where it is.
        /// </summary>
        public bool CanMoveHero = true;
    }
}
