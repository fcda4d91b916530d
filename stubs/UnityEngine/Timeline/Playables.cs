// Stand-in for Unity's Playables and Timeline (UnityEngine.Playables: PlayableDirector, PlayableAsset,
// PlayableBinding; UnityEngine.Timeline: TimelineAsset). Nothing is animated: a timeline asset lists its
// outputs and has no content to play, so a director that is played raises played at once and, having
// nothing to play, stops on the next frame and raises stopped; bindings bind nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Playables
{
	public partial struct PlayableBinding
	{
		private string m_StreamName;
		private Object m_SourceObject;

		public string streamName { get { return m_StreamName; } }
		public Object sourceObject { get { return m_SourceObject; } }
	}

	public abstract partial class PlayableAsset : ScriptableObject
	{
		public virtual IEnumerable<PlayableBinding> outputs { get { return new PlayableBinding[0]; } }
	}

	public partial class PlayableDirector : Behaviour
	{
		[NonSerialized] private bool m_Playing;

		private PlayableAsset m_PlayableAsset;
		public PlayableAsset playableAsset { get { return m_PlayableAsset; } set { m_PlayableAsset = value; } }

		public event Action<PlayableDirector> played;
		public event Action<PlayableDirector> stopped;

		public void SetGenericBinding(Object key, Object value)
		{
		}

		public void Play()
		{
			m_Playing = true;
			Action<PlayableDirector> onPlayed = played;
			if (onPlayed != null)
				onPlayed(this);
			PlayerLoop.Post(() =>
			{
				if (!m_Playing || this == null)
					return;
				m_Playing = false;
				Action<PlayableDirector> onStopped = stopped;
				if (onStopped != null)
					onStopped(this);
			});
		}
	}
}

namespace UnityEngine.Timeline
{
	public partial class TimelineAsset : Playables.PlayableAsset
	{
		private Playables.PlayableBinding[] m_Outputs = new Playables.PlayableBinding[0];

		public override IEnumerable<Playables.PlayableBinding> outputs { get { return m_Outputs; } }
	}
}
