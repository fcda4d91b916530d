// Stand-in for Unity's audio (UnityEngine.AudioSource, AudioClip, AudioType, Microphone). Nothing is heard:
// a source holds its clip and settings and plays it (and its one-shots) silently, looping or for the clip's
// length; a clip holds its sample data; the microphone records silence.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioType
	{
		WAV = 20,
	}

	public partial class AudioClip : Object
	{
		private float[] m_Data = new float[0];
		private int m_Samples;
		private int m_Channels;
		private int m_Frequency;

		public int samples { get { return m_Samples; } }
		public int channels { get { return m_Channels; } }
		public int frequency { get { return m_Frequency; } }
		public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.m_Samples = lengthSamples;
			clip.m_Channels = channels;
			clip.m_Frequency = frequency;
			clip.m_Data = new float[Math.Max(0, lengthSamples * channels)];
			return clip;
		}

		// Copies samples out from offsetSamples on, as many as the array holds and the clip has.
		public bool GetData(float[] data, int offsetSamples)
		{
			int start = offsetSamples * m_Channels;
			int n = Math.Max(0, Math.Min(data.Length, m_Data.Length - start));
			Array.Copy(m_Data, start, data, 0, n);
			return true;
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			int start = offsetSamples * m_Channels;
			int n = Math.Max(0, Math.Min(data.Length, m_Data.Length - start));
			Array.Copy(data, 0, m_Data, start, n);
			return true;
		}
	}

	public partial class AudioSource : Behaviour
	{
		private AudioClip m_Clip;
		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		private float m_Volume = 1f;
		public float volume { get { return m_Volume; } set { m_Volume = value; } }
		private float m_Pitch = 1f;
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		private int m_Priority = 128;
		public int priority { get { return m_Priority; } set { m_Priority = value; } }
		private bool m_Loop;
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		private bool m_PlayOnAwake = true;
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }

		private bool m_Playing;
		private bool m_Paused;
		private float m_PlayedTime;
		private float m_ResumedAt;

		// From Play until Stop, while not paused, and for a clip that does not loop until its end.
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused || m_Clip == null)
					return false;
				return m_Loop || m_PlayedTime + Time.time - m_ResumedAt < m_Clip.length;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_PlayedTime = 0f;
			m_ResumedAt = Time.time;
		}

		public void Stop()
		{
			m_Playing = false;
			m_OneShots.Clear();
		}

		public void Pause()
		{
			if (!m_Playing || m_Paused)
				return;
			m_Paused = true;
			m_PlayedTime += Time.time - m_ResumedAt;
		}

		public void UnPause()
		{
			if (!m_Paused)
				return;
			m_Paused = false;
			m_ResumedAt = Time.time;
		}

		// Clips played over the source by PlayOneShot, each with the time it ends.
		private readonly List<KeyValuePair<AudioClip, float>> m_OneShots = new List<KeyValuePair<AudioClip, float>>();

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null)
				m_OneShots.Add(new KeyValuePair<AudioClip, float>(clip, Time.time + clip.length));
		}

		// The one-shot clips not yet at their end.
		internal List<AudioClip> OneShotsPlaying()
		{
			m_OneShots.RemoveAll(shot => shot.Value <= Time.time);
			return m_OneShots.ConvertAll(shot => shot.Key);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
		}
	}

	// One recording device, in a silent room: Start gives a clip of silence that fills at the clip's
	// frequency in real time (up to its length, or round again when looping) until End.
	public static partial class Microphone
	{
		static AudioClip s_Clip;
		static bool s_Loop;
		static float s_StartedAt;

		public static string[] devices { get { return new[] { "Microphone" }; } }

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			s_Clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
			s_Loop = loop;
			s_StartedAt = Time.realtimeSinceStartup;
			return s_Clip;
		}

		public static void End(string deviceName)
		{
			s_Clip = null;
		}

		public static bool IsRecording(string deviceName)
		{
			return s_Clip != null && (s_Loop || (Time.realtimeSinceStartup - s_StartedAt) * s_Clip.frequency < s_Clip.samples);
		}

		// The sample the recording has reached in its clip.
		public static int GetPosition(string deviceName)
		{
			if (s_Clip == null)
				return 0;
			long done = (long)((Time.realtimeSinceStartup - s_StartedAt) * s_Clip.frequency);
			return (int)(s_Loop ? done % s_Clip.samples : Math.Min(done, s_Clip.samples));
		}
	}
}
