/*
 * Keeps, per environment type, a serialized list of the lights that were set to Baked, and
 * switches each light's reported baking state so that only the chosen environment's lights count
 * as baked. RecordBakedLight stores or replaces the list for one type, ClearBakedLightRecord drops
 * it, and ApplyToScene marks the lights of a given scene array. Each of these goes through
 * GetBakedLightsData, so each type holds at most one entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Render
{
    [System.Serializable]
    public class LightingBakeRecord : MonoBehaviour
    {
        [System.Serializable]
        public class BakedLightsData
        {
            public EnvironmentBase.EnvironmentType environmentType;
            public List<Light> bakedLights;

            public BakedLightsData(EnvironmentBase.EnvironmentType environmentType, List<Light> bakedLights)
            {
                this.environmentType = environmentType;
                this.bakedLights = bakedLights;
            }

            public void Clear()
            {
                if(bakedLights != null)
                {
                    bakedLights.Clear();
                    bakedLights = null;
                }
            }
        }

        [SerializeField, HideInInspector]
        List<BakedLightsData> bakedLightsDatas = new List<BakedLightsData>();

        public void ClearBakedLightRecord(EnvironmentBase.EnvironmentType environmentType)
        {
            var bakedLightsData = GetBakedLightsData(environmentType);
            if(bakedLightsData != null)
            {
                bakedLightsData.Clear();
                bakedLightsDatas.Remove(bakedLightsData);
            }
        }

        /// <summary>
        /// Lights whose bake type is not Baked, such as Realtime or Mixed, are left out; an
        /// existing entry for the type has its list replaced, not merged.
        /// </summary>
        public void RecordBakedLight(EnvironmentBase.EnvironmentType environmentType, Light[] lights)
        {
            List<Light> bakedLights = new List<Light>();
            foreach(Light l in lights)
            {
                //只记录烘焙光源
                if (l.lightmapBakeType == LightmapBakeType.Baked)
                {
                    bakedLights.Add(l);
                }
            }

            var bakedLightsData = GetBakedLightsData(environmentType);
            if (bakedLightsData == null)
            {
                bakedLightsData = new BakedLightsData(environmentType, bakedLights);
                bakedLightsDatas.Add(bakedLightsData);
            }
            else
            {
                bakedLightsData.bakedLights = bakedLights;
            }
        }

        /// <summary>
        /// Every Baked light is first reset to realtime, then only the recorded ones are set back.
        /// Example: A and B are Baked, C is Realtime, and Night recorded only A; after
        /// ApplyToScene(Night), A reports baked, B reports realtime and unbaked, and C is
        /// untouched. A type with no record leaves every Baked light unbaked.
        /// </summary>
        public void ApplyToScene(EnvironmentBase.EnvironmentType environmentType, Light[] allLightInScene)
        {            
            foreach(Light l in allLightInScene)
            {
                if (l.lightmapBakeType == LightmapBakeType.Baked)
                {
                    SetLightToUnBakedState(l);
                }
            }

            var bakedLightsData = GetBakedLightsData(environmentType);
            if (bakedLightsData != null)
            {
                foreach (Light l in bakedLightsData.bakedLights)
                {
                    SetLightToBakedState(l);
                }
            }
        }

        /// <summary>
        /// Linear search returning the first entry with the type, or null when none was recorded.
        /// </summary>
        BakedLightsData GetBakedLightsData(EnvironmentBase.EnvironmentType environmentType)
        {
            foreach(var data in bakedLightsDatas)
            {
                if(data.environmentType == environmentType)
                {
                    return data;
                }
            }
            return null;
        }

        void SetLightToBakedState(Light light)
        {
            // bakingOutput is a struct, so it is copied, edited and assigned back; editing a field
            // through the property directly would not compile.
            LightBakingOutput lightBakingOutput = light.bakingOutput;
            lightBakingOutput.lightmapBakeType = LightmapBakeType.Baked;
            lightBakingOutput.isBaked = true;
            light.bakingOutput = lightBakingOutput;
        }

        void SetLightToUnBakedState(Light light)
        {
            LightBakingOutput lightBakingOutput = light.bakingOutput;
            lightBakingOutput.lightmapBakeType = LightmapBakeType.Realtime;
            lightBakingOutput.isBaked = false;
            light.bakingOutput = lightBakingOutput;
        }
    }
}
