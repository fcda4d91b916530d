/*
 * Holds a scene's skybox, main light, ambient, reflection, fog and flare values as a plain class.
 * The environment manager fills one instance from the current RenderSettings before it applies a
 * loaded environment, and writes that instance back when the environment is reset.
 */
using System;
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// 存储一个场景的环境信息，唯一ID对应唯一场景
    /// </summary>
    public class EnvironmentAsset
    {
        //天空盒材质
        public Material SkyboxMaterial;
        //描述NOTE
        public string Desc;

        //主光
        public Light SunSource;

        //环境光
        public UnityEngine.Rendering.AmbientMode Source;
        /// <summary>
        /// The manager reads and writes this only when Source is Skybox; in other ambient modes it
        /// keeps its previous value.
        /// </summary>
        [Header("Source为SkyBox需要设置该项")]
        [Range(0, 8)]
        public float IntensityMultiplier;
        [Header("Source为Trilight需要设置该项")]
        public Color SkyColor;
        [Header("Source为Trilight需要设置该项")]
        public Color EquatorColor;
        [Header("Source为Trilight需要设置该项")]
        public Color GroundColor;
        [Header("Source为Flat需要设置该项")]
        public Color AmbientColor;

        //环境反射
        public UnityEngine.Rendering.DefaultReflectionMode EnvironmentLightingSource;
        /// <summary>
        /// Converted to and from RenderSettings.defaultReflectionResolution by a plain integer
        /// cast, and only when the reflection mode is Skybox.
        /// </summary>
        [Header("EnvironmentLightingSource为Skybox需要设置该项")]
        public EMResolution Resolution;
        [Header("EnvironmentLightingSource为Custom需要设置该项")]
        public Cubemap Cubemap;
        [Range(0, 1)]
        public float reflectionIntensity;
        [Range(1, 5)]
        public int reflectionBounces;

        //迷雾
        public bool Fog;
        /// <summary>
        /// These three are always captured from RenderSettings but are written back only when Fog
        /// is true.
        /// </summary>
        [Header("Fog为Ture需要设置该项")]
        public Color FogColor;
        [Header("Fog为Ture需要设置该项")]
        public FogMode Mode;
        [Header("Fog为Ture需要设置该项")]
        public float Density;

        //耀斑系统
        public Texture2D HaloTexture;
        [Range(0, 1)]
        public float HaloStrength;
        public float FlareFadeSpeed;
        [Range(0, 1)]
        public float FlareStrength;

        /// <summary>
        /// ID索引
        /// </summary>
        public int ID = 0;

    }
}
