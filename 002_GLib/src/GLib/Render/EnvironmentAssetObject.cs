/*
 * Editor-authored asset holding one scene's skybox, main light, ambient, reflection, fog and flare
 * values. The environment manager loads it by the path listed for its id and copies its fields
 * into RenderSettings. The Header notes mark which fields matter for each mode, and Range only
 * bounds values entered in the inspector.
 */
using System;
using UnityEngine;
namespace GLib.Render
{
    public class EnvironmentAssetObject : ScriptableObject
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
        /// Written to RenderSettings.ambientIntensity only when Source is Skybox.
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
        /// Used only when Fog is true; otherwise the scene keeps its previous fog color, mode and
        /// density.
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
