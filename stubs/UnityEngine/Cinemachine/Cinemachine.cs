// Stand-in for Unity's Cinemachine package (Cinemachine: CinemachineBrain, CinemachineVirtualCameraBase,
// CinemachineVirtualCamera, CinemachineMixingCamera, CinemachineBlendDefinition). No camera is driven: the
// components hold the targets, weights and blend the code sets.
using UnityEngine;

namespace Cinemachine
{
	public partial struct CinemachineBlendDefinition
	{
		public enum Style
		{
			Cut,
		}

		private Style m_Style;
		private float m_Time;

		public CinemachineBlendDefinition(Style style, float time)
		{
			m_Style = style;
			m_Time = time;
		}
	}

	public partial class CinemachineBrain : MonoBehaviour
	{
		public CinemachineBlendDefinition m_DefaultBlend;
	}

	public abstract partial class CinemachineVirtualCameraBase : MonoBehaviour
	{
		private Transform m_LookAt;
		private Transform m_Follow;

		public Transform LookAt { get { return m_LookAt; } set { m_LookAt = value; } }
		public Transform Follow { get { return m_Follow; } set { m_Follow = value; } }
	}

	public partial class CinemachineVirtualCamera : CinemachineVirtualCameraBase
	{
	}

	public partial class CinemachineMixingCamera : CinemachineVirtualCameraBase
	{
		public float m_Weight0 = 0.5f;
		public float m_Weight1 = 0.5f;
	}
}
