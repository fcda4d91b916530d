/*
 * Describes and restores one placed scene decoration. AdorningData is the serializable record of
 * its id, world placement and asset path. The Adorning component applies that placement and
 * switches its renderers and lights between baked lightmap data and plain realtime lighting.
 * InitData applies a record and then calls InitLightmapData, and ResetLightmapDatas undoes the
 * baked state. The id packs a base id and a sub id into one int, and a static helper recovers the
 * base part.
 */
using UnityEngine;
using UnityEngine.Serialization;
using GLib.Render.Scene;
namespace GLib.Render
{
    [System.Serializable]
    public class AdorningData
    {
        public int id;

        /// <summary>
        /// Lets data saved under the older field name localPosition still load into this field.
        /// </summary>
        [FormerlySerializedAs("localPosition")]
        public Vector3 position;

        public Vector3 eulerAngles;
        public Vector3 lossyScale;

        public string adorningPath;
    }

    public class Adorning : MonoBehaviour
    {
        public int id;

        [SerializeField]
        private string m_PrefabGUID;
        [SerializeField]
        private Renderer[] m_Renders;
        [SerializeField]
        private Light[] m_Lights;

        public string m_tmpName;

        public bool unStatic = false;

        public Light[] lights { get { return m_Lights; } }
        public Renderer[] renders { get { return m_Renders; } }

        public string prefabGUID
        {
            get { return m_PrefabGUID; }
        }

        public void Start()
        {

        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Setting lightmapIndex to -1 detaches each renderer from any lightmap, and each light is
        /// marked as an unbaked realtime light; null entries in either array are skipped.
        /// </summary>
        public void ResetLightmapDatas()
        {
            if (m_Renders.Length > 0)
            {
                for (int i = 0; i < m_Renders.Length; i++)
                {
                    if (m_Renders[i] != null)
                    {
                        m_Renders[i].lightmapIndex = -1;
                        m_Renders[i].lightmapScaleOffset = Vector4.zero;
                    }
                }
            }

            if (m_Lights.Length > 0)
            {
                for (int i = 0; i < m_Lights.Length; i++)
                {
                    if (m_Lights[i] != null)
                    {
                        // bakingOutput is a struct, so the copy is edited and then written back
                        // below; editing it in place would not reach the light.
                        LightBakingOutput output = m_Lights[i].bakingOutput; ;
                        output.lightmapBakeType = LightmapBakeType.Realtime;
                        output.isBaked = false;
                        output.occlusionMaskChannel = -1;
                        output.probeOcclusionLightIndex = -1;

                        m_Lights[i].bakingOutput = output;
                    }
                }
            }
        }

        public void InitAdorningID(int baseID, int subID)
        {
            // The sub id sits from bit 20 upward and the base id in the low 20 bits: baseID 5 and
            // subID 3 give (3 << 20) + 5 = 3145733.
            id = (subID << 20) + baseID;
        }

        public static int GetBaseIDFromAdornignID(int adorningID)
        {
            // Keeps the low 20 bits (mask 1048575), so 3145733 gives back 5; the round trip holds
            // only for base ids from 0 to 1048575.
            return adorningID & (int)(Mathf.Pow(2, 20) - 1);
        }

        public void InitData(AdorningData data, LightingData.AdorningLightData AdorningLightData)
        {
            id = data.id;
            // Position and rotation are written in world space, but lossyScale goes to localScale,
            // which reproduces the saved world scale only under a parent with unit scale.
            transform.position = data.position;
            transform.eulerAngles = data.eulerAngles;
            transform.localScale = data.lossyScale;

            Show();

            InitLightmapData(AdorningLightData);
        }

        public void InitLightmapData(LightingData.AdorningLightData lightDatas)
        {
            // Each array is applied only when its length equals the matching component array, and
            // entries are paired by index; on a length mismatch that part keeps its previous
            // values.
            if (lightDatas != null)
            {
                if (lightDatas.lightmapAddressingDatas != null && lightDatas.lightmapAddressingDatas.Length == m_Renders.Length)
                {
                    for (int i = 0; i < m_Renders.Length; i++)
                    {
                        if (m_Renders[i] != null)
                        {
                            m_Renders[i].lightmapIndex = lightDatas.lightmapAddressingDatas[i].lightMapIndex;
                            m_Renders[i].lightmapScaleOffset = lightDatas.lightmapAddressingDatas[i].lightmapScaleOffset;
                        }
                    }
                }

                if (lightDatas.lightOutputDatas != null && lightDatas.lightOutputDatas.Length == m_Lights.Length)
                {
                    for (int i = 0; i < m_Lights.Length; i++)
                    {
                        if (m_Lights[i] != null)
                        {
                            LightBakingOutput output = m_Lights[i].bakingOutput;
                            output.lightmapBakeType = LightmapBakeType.Mixed;
                            output.isBaked = true;
                            // Lights that cast no shadows get IndirectOnly mixed mode, and all
                            // other lights get Shadowmask.
                            output.mixedLightingMode = m_Lights[i].shadows == LightShadows.None ? MixedLightingMode.IndirectOnly : MixedLightingMode.Shadowmask;
                            output.occlusionMaskChannel = lightDatas.lightOutputDatas[i].occlusionMaskChannel;
                            output.probeOcclusionLightIndex = lightDatas.lightOutputDatas[i].probeOcclusionLightIndex;

                            m_Lights[i].bakingOutput = output;
                        }
                    }
                }
            }
        }
    }
}
