// Stand-in for Unity's Post Processing Stack v2 (UnityEngine.Rendering.PostProcessing: PostProcessLayer,
// PostProcessVolume, PostProcessProfile, PostProcessResources, FastApproximateAntialiasing). No image
// effect runs: the components hold the settings the code gives them.
namespace UnityEngine.Rendering.PostProcessing
{
	public sealed partial class PostProcessResources : ScriptableObject
	{
	}

	public sealed partial class PostProcessProfile : ScriptableObject
	{
	}

	public sealed partial class FastApproximateAntialiasing
	{
		public bool fastMode;
	}

	public sealed partial class PostProcessLayer : MonoBehaviour
	{
		public enum Antialiasing
		{
			None,
			FastApproximateAntialiasing,
		}

		public Transform volumeTrigger;
		public LayerMask volumeLayer;
		public bool stopNaNPropagation = true;
		public Antialiasing antialiasingMode = Antialiasing.None;
		public FastApproximateAntialiasing fastApproximateAntialiasing = new FastApproximateAntialiasing();

		public void Init(PostProcessResources resources)
		{
		}
	}

	public sealed partial class PostProcessVolume : MonoBehaviour
	{
		public bool isGlobal;
		public float weight = 1f;
		public PostProcessProfile profile;
	}
}
