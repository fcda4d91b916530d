// Stand-in for Unity's UnityEngine.Light and its enums and baking output. Nothing is lit: a light holds
// the settings the code copies and reads back.
namespace UnityEngine
{
	/// <summary>
	/// Only Point is named here, while Unity's LightType also has Spot (0), Directional (1) and
	/// Area (3), among others.
	/// </summary>
	public enum LightType
	{
		Point = 2,
	}

	public enum LightShadows
	{
		None = 0,
		Hard = 1,
		Soft = 2,
	}

	/// <summary>
	/// This stub names no member, so renderMode keeps its default 0; in Unity that value is Auto,
	/// beside ForcePixel and ForceVertex.
	/// </summary>
	public enum LightRenderMode
	{
	}

	namespace Rendering
	{
		public enum LightShadowResolution
		{
			FromQualitySettings = -1,
		}
	}

	public enum LightmapBakeType
	{
		Realtime = 4,
		Baked = 2,
		Mixed = 1,
	}

	public enum MixedLightingMode
	{
		IndirectOnly = 0,
		Shadowmask = 2,
	}

	public struct LightBakingOutput
	{
		public int probeOcclusionLightIndex;
		public int occlusionMaskChannel;
		public LightmapBakeType lightmapBakeType;
		public MixedLightingMode mixedLightingMode;
		public bool isBaked;
	}

	public partial class Light : Behaviour
	{
		private LightType m_Type = LightType.Point;
		public LightType type { get { return m_Type; } set { m_Type = value; } }
		private Color m_Color = new Color(1f, 1f, 1f, 1f);
		public Color color { get { return m_Color; } set { m_Color = value; } }
		private float m_Intensity = 1f;
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
		private float m_Range = 10f;
		public float range { get { return m_Range; } set { m_Range = value; } }
		private float m_SpotAngle = 30f;
		public float spotAngle { get { return m_SpotAngle; } set { m_SpotAngle = value; } }
		private int m_CullingMask = -1;
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		private LightRenderMode m_RenderMode;
		public LightRenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }
		private LightShadows m_Shadows;
		public LightShadows shadows { get { return m_Shadows; } set { m_Shadows = value; } }
		private float m_ShadowStrength = 1f;
		public float shadowStrength { get { return m_ShadowStrength; } set { m_ShadowStrength = value; } }
		private float m_ShadowBias = 0.05f;
		public float shadowBias { get { return m_ShadowBias; } set { m_ShadowBias = value; } }
		private float m_ShadowNormalBias = 0.4f;
		public float shadowNormalBias { get { return m_ShadowNormalBias; } set { m_ShadowNormalBias = value; } }
		private float m_ShadowNearPlane = 0.2f;
		public float shadowNearPlane { get { return m_ShadowNearPlane; } set { m_ShadowNearPlane = value; } }
		private Rendering.LightShadowResolution m_ShadowResolution = Rendering.LightShadowResolution.FromQualitySettings;
		public Rendering.LightShadowResolution shadowResolution { get { return m_ShadowResolution; } set { m_ShadowResolution = value; } }
		private LightBakingOutput m_BakingOutput = new LightBakingOutput { probeOcclusionLightIndex = -1, occlusionMaskChannel = -1, lightmapBakeType = LightmapBakeType.Realtime };
		public LightBakingOutput bakingOutput { get { return m_BakingOutput; } set { m_BakingOutput = value; } }

		public LightmapBakeType lightmapBakeType { get { return m_BakingOutput.lightmapBakeType; } }
	}
}
