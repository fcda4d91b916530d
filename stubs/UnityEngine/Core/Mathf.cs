// Stand-in for the Unity engine (core: Mathf, Random): written from the program's callers.
using System;

namespace UnityEngine
{
	public partial struct Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 1f / Deg2Rad;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }

		public static int Max(params int[] values)
		{
			int best = values.Length > 0 ? values[0] : 0;
			foreach (int v in values) best = Math.Max(best, v);
			return best;
		}

		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Clamp(float value, float min, float max)
		{
			if (value < min) value = min;
			else if (value > max) value = max;
			return value;
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min) value = min;
			else if (value > max) value = max;
			return value;
		}

		public static float Clamp01(float value)
		{
			if (value < 0f) return 0f;
			if (value > 1f) return 1f;
			return value;
		}

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		// Wraps t into [0, length): the remainder taken towards minus infinity.
		static float Repeat(float t, float length)
		{
			float r = t % length;
			if (r < 0f) r += length;
			return r >= length ? 0f : r;
		}

		// The signed turn in degrees, within (-180, 180], that takes current to target.
		public static float DeltaAngle(float current, float target)
		{
			float turn = Repeat(target - current + 180f, 360f) - 180f;
			return turn == -180f ? 180f : turn;
		}

		// One step of a critically damped spring pulled towards target (x'' = -2w x' - w^2 (x - target)),
		// solved exactly over deltaTime; w = 2 / smoothTime. Its speed is capped at maxSpeed, and a step
		// that would carry it past target stops on target.
		static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
		{
			if (deltaTime <= 0f) return current;
			float w = 2f / Math.Max(smoothTime, 1E-4f);
			float offset = current - target;
			float k = currentVelocity + w * offset;
			float decay = (float)Math.Exp(-w * deltaTime);
			float next = target + (offset + k * deltaTime) * decay;
			float speed = (currentVelocity - w * k * deltaTime) * decay;
			float maxStep = maxSpeed * deltaTime;
			if (Math.Abs(next - current) > maxStep)
			{
				next = current + Math.Sign(next - current) * maxStep;
				speed = Clamp(speed, -maxSpeed, maxSpeed);
			}
			bool passed = offset < 0f ? next > target : offset > 0f && next < target;
			if (passed)
			{
				next = target;
				speed = 0f;
			}
			currentVelocity = speed;
			return next;
		}

		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed)
		{
			target = current + DeltaAngle(current, target);
			return SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, Time.deltaTime);
		}
	}

	public static partial class Random
	{
		static System.Random s_Random = new System.Random();

		// Both ends included for floats; the upper end excluded for ints, as in Unity.
		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);
		}

		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive <= minInclusive) return minInclusive;
			return s_Random.Next(minInclusive, maxExclusive);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}
	}
}
