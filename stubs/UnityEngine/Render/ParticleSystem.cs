// Stand-in for Unity's UnityEngine.ParticleSystem and its modules. No particle is emitted or drawn: the
// system and its modules hold the settings the code changes and reads back.
namespace UnityEngine
{
	public partial class ParticleSystem : Component
	{
		private bool m_EmissionEnabled = true;
		private float m_RateOverTimeMultiplier = 1f;

		private float m_StartSize = 1f;
		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		private float m_StartSpeed = 5f;
		public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
		private Color m_StartColor = new Color(1f, 1f, 1f, 1f);
		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
		private float m_PlaybackSpeed = 1f;
		public float playbackSpeed { get { return m_PlaybackSpeed; } set { m_PlaybackSpeed = value; } }

		// Like Unity's module structs: a copy still reads and writes the settings of its particle system.
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public partial struct EmissionModule
		{
			private readonly ParticleSystem m_System;

			internal EmissionModule(ParticleSystem system)
			{
				m_System = system;
			}

			public bool enabled
			{
				get { return m_System.m_EmissionEnabled; }
				set { m_System.m_EmissionEnabled = value; }
			}

			public float rateOverTimeMultiplier
			{
				get { return m_System.m_RateOverTimeMultiplier; }
				set { m_System.m_RateOverTimeMultiplier = value; }
			}
		}

		public partial struct MinMaxCurve
		{
		}
	}
}
