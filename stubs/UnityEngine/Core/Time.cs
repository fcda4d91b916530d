// Stand-in for the Unity engine (core: Time): written from the program's callers.
// Driven by a real clock: each frame (EngineLoop) takes the elapsed real time as its delta.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static partial class Time
	{
		static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		internal static double s_Time;
		internal static double s_FixedTime;
		internal static float s_FixedDeltaTime = 0.02f;
		internal static bool s_InFixedStep;
		static double s_LastFrameRealtime = -1;
		static float s_DeltaTime;
		static float s_SmoothDeltaTime;
		static float s_TimeScale = 1f;
		static int s_FrameCount;

		internal static void BeginFrame()
		{
			double now = s_Clock.Elapsed.TotalSeconds;
			double raw = s_LastFrameRealtime < 0 ? s_FixedDeltaTime : now - s_LastFrameRealtime;
			s_LastFrameRealtime = now;
			s_DeltaTime = (float)Math.Min(raw, maximumDeltaTime) * s_TimeScale;
			s_Time += s_DeltaTime;
			s_SmoothDeltaTime = s_FrameCount == 0 ? s_DeltaTime : s_SmoothDeltaTime + (s_DeltaTime - s_SmoothDeltaTime) * 0.2f;
			s_FrameCount++;
		}

		public static float time { get { return (float)(s_InFixedStep ? s_FixedTime : s_Time); } }

		/// <summary>
		/// Inside a fixed step this gives fixedDeltaTime times timeScale, whereas Unity's
		/// Time.deltaTime there returns fixedDeltaTime itself.
		/// </summary>
		public static float deltaTime { get { return s_InFixedStep ? s_FixedDeltaTime * s_TimeScale : s_DeltaTime; } }

		public static float smoothDeltaTime { get { return s_SmoothDeltaTime; } }

		/// <summary>
		/// There is no setter here, unlike Unity, where scripts can assign Time.fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return s_FixedDeltaTime; } }

		const double maximumDeltaTime = 1.0 / 3.0;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = Math.Max(0f, value); }
		}

		public static int frameCount { get { return s_FrameCount; } }

		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
	}
}
