// Stand-in for Unity's UnityEngine.RenderSettings, LightmapSettings, LightmapData, LightProbes and their
// enums (some in UnityEngine.Rendering). Nothing is rendered: the settings hold what the code sets.
namespace UnityEngine
{
	namespace Rendering
	{
		/// <summary>
		/// Unity's AmbientMode also names Custom (4), which this stub leaves out.
		/// </summary>
		public enum AmbientMode
		{
			Skybox = 0,
			Trilight = 1,
			Flat = 3,
		}

		public enum DefaultReflectionMode
		{
			Skybox = 0,
			Custom = 1,
		}
	}

	public enum FogMode
	{
		ExponentialSquared = 3,
	}

	public enum LightmapsMode
	{
		CombinedDirectional = 1,
	}

	public static partial class RenderSettings
	{
		public static Material skybox { get; set; }
		public static Rendering.AmbientMode ambientMode { get; set; }
		public static Color ambientLight { get; set; }
		public static Color ambientSkyColor { get; set; }
		public static Color ambientEquatorColor { get; set; }
		public static Color ambientGroundColor { get; set; }
		public static float ambientIntensity { get; set; } = 1f;
		public static Rendering.DefaultReflectionMode defaultReflectionMode { get; set; }
		public static int defaultReflectionResolution { get; set; } = 128;
		public static Cubemap customReflection { get; set; }
		public static float reflectionIntensity { get; set; } = 1f;
		public static int reflectionBounces { get; set; } = 1;
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static float fogDensity { get; set; } = 0.01f;
		public static float haloStrength { get; set; } = 0.5f;
		public static float flareStrength { get; set; } = 1f;
		public static float flareFadeSpeed { get; set; } = 3f;
	}

	public partial class LightProbes : Object
	{
	}

	public sealed partial class LightmapData
	{
		private Texture2D m_LightmapColor;
		public Texture2D lightmapColor { get { return m_LightmapColor; } set { m_LightmapColor = value; } }
		private Texture2D m_LightmapDir;
		public Texture2D lightmapDir { get { return m_LightmapDir; } set { m_LightmapDir = value; } }
		private Texture2D m_ShadowMask;
		public Texture2D shadowMask { get { return m_ShadowMask; } set { m_ShadowMask = value; } }
	}

	public static partial class LightmapSettings
	{
		private static LightmapData[] s_Lightmaps = new LightmapData[0];

		public static LightmapData[] lightmaps
		{
			get { return (LightmapData[])s_Lightmaps.Clone(); }
			set { s_Lightmaps = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); }
		}

		/// <summary>
		/// This stays at 0 until set, a value this stub's LightmapsMode does not name; in Unity 0
		/// is NonDirectional.
		/// </summary>
		public static LightmapsMode lightmapsMode { get; set; }
		public static LightProbes lightProbes { get; set; }
	}
}
