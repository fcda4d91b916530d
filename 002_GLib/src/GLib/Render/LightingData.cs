/*
 * Stores one environment's baked lighting as an asset: the lightmap texture sets, the lightmap
 * mode, the light probes, and per-object records. Each record tells an adorning object which
 * lightmap slot, scale offset and occlusion channels to use. The records are serialized as a list,
 * and InitData must run before TryGetAdorningLightData, because lookups go through a dictionary
 * that only InitData builds.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GLib.Render
{
    [ExecuteInEditMode]
    public class LightingData : ScriptableObject
    {
        [System.Serializable]
        public class LightmapTexDatas
        {
            public Texture2D lightmapColor;
            public Texture2D lightmapDir;
            public Texture2D shadowMask;
        }

        //保存所有的lightmap纹理数据
        public LightmapTexDatas[] texDatas;


        [System.Serializable]
        public class AdorningLightData
        {
            public int adorningID; //额外物体的ID，角色和武器可以相互查找

            //保存额外物体光照贴图索引以及偏移信息
            public LightmapAddressingData[] lightmapAddressingDatas;
            //保存额外物体shadowmask以及probes数据
            public LightBakingOutputData[] lightOutputDatas;

            public AdorningLightData(int adorningID, LightmapAddressingData[] lightmapAddressingData, LightBakingOutputData[] lightOutputDatas)
            {
                this.adorningID = adorningID;
                this.lightmapAddressingDatas = lightmapAddressingData;
                this.lightOutputDatas = lightOutputDatas;
            }
        }

        //额外物体光照贴图索引以及偏移信息
        [System.Serializable]
        public struct LightmapAddressingData
        {
            /// <summary>
            /// Index into texDatas; EnvironmentBase copies texDatas to LightmapSettings.lightmaps
            /// in the same order, so this is also the scene lightmap index.
            /// </summary>
            public int lightMapIndex;
            /// <summary>
            /// Unity's lightmap scale and offset, with x and y scaling and z and w offsetting the
            /// object's lightmap UVs.
            /// </summary>
            public Vector4 lightmapScaleOffset;

            public LightmapAddressingData(int lightMapIndex,Vector4 lightmapScaleOffset)
            {
                this.lightMapIndex = lightMapIndex;
                this.lightmapScaleOffset = lightmapScaleOffset;
            }
        }

        //额外物体的shadowMask和probes遮挡数据
        [System.Serializable]
        public struct LightBakingOutputData
        {
            public int occlusionMaskChannel;
            public int probeOcclusionLightIndex;


            public LightBakingOutputData(int occlusionMaskChannel, int probeOcclusionLightIndex)
            {
                this.occlusionMaskChannel = occlusionMaskChannel;
                this.probeOcclusionLightIndex = probeOcclusionLightIndex;
            }
        }

        [UnityEngine.HideInInspector, UnityEngine.SerializeField]
        List<AdorningLightData> adorningLightDatas = new List<AdorningLightData>();

        /// <summary>
        /// Null records are ignored; a record added after InitData stays invisible to lookups until
        /// InitData runs again.
        /// </summary>
        public void AddAdorningLightData(AdorningLightData data)
        {
            if (data != null)
            {
                adorningLightDatas.Add(data);
            }
        }

        public bool TryGetAdorningLightData(int adorningID, out AdorningLightData data)
        {
            return adorningLightDatasMap.TryGetValue(adorningID, out data);
        }

        public LightmapsMode lightmapsMode = LightmapsMode.CombinedDirectional;

        //保存environment物体的光照探针信息
        public LightProbes lightProbes;

        Dictionary<int, AdorningLightData> adorningLightDatasMap;

        //实例化资源时调用
        public void InitData()
        {
            // Rebuilt from scratch on each call; two records with the same adorningID make
            // Dictionary.Add throw an ArgumentException.
            adorningLightDatasMap = new Dictionary<int, AdorningLightData>();
            for (int i = 0; i < adorningLightDatas.Count; i++)
            {
                AdorningLightData data = adorningLightDatas[i];
                adorningLightDatasMap.Add(data.adorningID, data);
            }
        }
    }
}
