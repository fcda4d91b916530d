// Stand-in for the Unity engine (core: UnityEngine.Profiling.Profiler): written from the program's callers.
// Memory figures come from the managed heap and the process.
using System;
using System.Diagnostics;

namespace UnityEngine.Profiling
{
	public static partial class Profiler
	{
		public static uint GetMonoUsedSize() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }

		public static uint GetMonoHeapSize() { return GetMonoUsedSize(); }

		public static uint usedHeapSize
		{
			get { return (uint)Math.Min(uint.MaxValue, Process.GetCurrentProcess().WorkingSet64); }
		}

		public static uint GetTotalReservedMemory() { return (uint)Math.Min(uint.MaxValue, Process.GetCurrentProcess().PrivateMemorySize64); }
	}
}
