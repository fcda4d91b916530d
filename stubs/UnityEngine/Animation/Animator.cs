// Stand-in for Unity's animation side (UnityEngine.Animator, AnimatorStateInfo, RuntimeAnimatorController,
// AnimationCurve, Keyframe). No pose is computed: an animator holds its controller, speed and the state
// last played or cross-faded to on each layer, and reports that state back; parameters drive nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class RuntimeAnimatorController : Object
	{
	}

	public partial struct AnimatorStateInfo
	{
		private readonly string m_Name;

		internal AnimatorStateInfo(string name)
		{
			m_Name = name;
		}

		public bool IsName(string name)
		{
			return m_Name != null && m_Name == name;
		}
	}

	public partial class Animator : Behaviour
	{
		private readonly Dictionary<int, string> m_States = new Dictionary<int, string>();

		private RuntimeAnimatorController m_RuntimeAnimatorController;
		public RuntimeAnimatorController runtimeAnimatorController { get { return m_RuntimeAnimatorController; } set { m_RuntimeAnimatorController = value; } }
		private float m_Speed = 1f;
		public float speed { get { return m_Speed; } set { m_Speed = value; } }

		// Layer -1 means the first layer, as Unity takes it for a state on the base layer.
		private void SetState(string stateName, int layer)
		{
			m_States[layer < 0 ? 0 : layer] = stateName;
		}

		public void Play(string stateName)
		{
			SetState(stateName, -1);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			SetState(stateName, layer);
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration)
		{
			SetState(stateName, -1);
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
		{
			SetState(stateName, layer);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			string name;
			m_States.TryGetValue(layerIndex, out name);
			return new AnimatorStateInfo(name);
		}

		public void SetBool(string name, bool value)
		{
		}

		public void SetTrigger(string name)
		{
		}
	}

	public partial struct Keyframe
	{
		private float m_Time;
		private float m_Value;
		private float m_InSlope;
		private float m_OutSlope;

		internal float time { get { return m_Time; } }
		internal float value { get { return m_Value; } }
		internal float inTangent { get { return m_InSlope; } }
		internal float outTangent { get { return m_OutSlope; } }
	}

	// A curve authored in the editor: its keys come with the asset. Evaluate interpolates between them.
	public partial class AnimationCurve
	{
		private Keyframe[] m_Curve = new Keyframe[0];

		public float Evaluate(float time)
		{
			Keyframe[] k = m_Curve;
			if (k == null || k.Length == 0)
				return 0f;
			if (time <= k[0].time)
				return k[0].value;
			if (time >= k[k.Length - 1].time)
				return k[k.Length - 1].value;
			int i = 1;
			while (k[i].time < time)
				i++;
			Keyframe a = k[i - 1], b = k[i];
			float dt = b.time - a.time;
			if (dt <= 0f)
				return b.value;
			float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
				 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
	}
}
