// Stand-in for the Unity engine (core: Vector2, Vector3, Vector4): written from the program's callers.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public partial struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public void Set(float newX, float newY) { x = newX; y = newY; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public float sqrMagnitude { get { return x * x + y * y; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public void Normalize()
		{
			float len = magnitude;
			this = len > Vector3.NoLength ? new Vector2(x / len, y / len) : zero;
		}

		internal static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static float SqrMagnitude(Vector2 a) { return a.x * a.x + a.y * a.y; }
		internal static Vector2 Scale(Vector2 a, Vector2 b) { return new Vector2(a.x * b.x, a.y * b.y); }

		// Unsigned angle in degrees; 0 when either vector has (next to) no length.
		public static float Angle(Vector2 from, Vector2 to)
		{
			double lengths = Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
			if (lengths <= 1E-12) return 0f;
			double cos = Math.Max(-1.0, Math.Min(1.0, Dot(from, to) / lengths));
			return (float)(Math.Acos(cos) * 180.0 / Math.PI);
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		// Equal when they lie closer than Vector3.SamePoint to each other.
		public static bool operator ==(Vector2 lhs, Vector2 rhs) { return Distance(lhs, rhs) < Vector3.SamePoint; }
		public static bool operator !=(Vector2 lhs, Vector2 rhs) { return !(lhs == rhs); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override bool Equals(object other)
		{
			return other is Vector2 v && x.Equals(v.x) && y.Equals(v.y);
		}

		public override int GetHashCode() { return x.GetHashCode() * 31 + y.GetHashCode(); }

		public override string ToString()
		{
			// This prints at most three decimals and drops trailing zeros, so (1, 2) prints as
			// "(1, 2)"; Unity prints a fixed count of decimals, such as "(1.00, 2.00)".
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", x, y);
		}
	}

	[Serializable]
	public partial struct Vector3
	{
		// Lengths below NoLength count as no length; points closer than SamePoint count as the same point.
		internal const float NoLength = 1E-06f;
		internal const float SamePoint = 1E-05f;

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return x;
					case 1: return y;
					case 2: return z;
					default: throw new IndexOutOfRangeException("a Vector3 has components 0, 1 and 2 only, not " + index);
				}
			}
			set
			{
				switch (index)
				{
					case 0: x = value; break;
					case 1: y = value; break;
					case 2: z = value; break;
					default: throw new IndexOutOfRangeException("a Vector3 has components 0, 1 and 2 only, not " + index);
				}
			}
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return Normalize(this); } }

		static Vector3 Normalize(Vector3 value)
		{
			float len = value.magnitude;
			// Lengths up to 1E-06 give zero here, whereas Unity's Vector3.Normalize gives zero up
			// to 1E-05, so a length between the two is normalized only in this stub.
			if (len <= NoLength) return zero;
			return new Vector3(value.x / len, value.y / len, value.z / len);
		}

		public void Normalize() { this = Normalize(this); }

		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float SqrMagnitude(Vector3 v) { return v.sqrMagnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDistanceDelta || dist == 0f) return target;
			return current + d / dist * maxDistanceDelta;
		}

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
		{
			float len = vector.magnitude;
			return len <= maxLength ? vector : vector * (maxLength / len);
		}

		// Unsigned angle in degrees; 0 when either vector has (next to) no length.
		public static float Angle(Vector3 from, Vector3 to)
		{
			double lengths = Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
			if (lengths <= 1E-12) return 0f;
			double cos = Math.Max(-1.0, Math.Min(1.0, Dot(from, to) / lengths));
			return (float)(Math.Acos(cos) * 180.0 / Math.PI);
		}

		// Spherical interpolation of direction, with the length interpolated linearly.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			return SlerpUnclamped(a, b, Mathf.Clamp01(t));
		}

		static Vector3 SlerpUnclamped(Vector3 a, Vector3 b, float t)
		{
			float ma = a.magnitude, mb = b.magnitude;
			if (ma < NoLength || mb < NoLength) return a + (b - a) * t;
			Vector3 na = a / ma, nb = b / mb;
			float dot = Mathf.Clamp(Dot(na, nb), -1f, 1f);
			float theta = (float)Math.Acos(dot) * t;
			Vector3 rel = nb - na * dot;
			if (rel.sqrMagnitude < NoLength * NoLength)
			{
				if (dot > 0f) return (na * (1f - t) + nb * t) * (ma + (mb - ma) * t);
				rel = OrthoNormal(na);
			}
			else rel.Normalize();
			return (na * (float)Math.Cos(theta) + rel * (float)Math.Sin(theta)) * (ma + (mb - ma) * t);
		}

		static Vector3 OrthoNormal(Vector3 n)
		{
			Vector3 other = Math.Abs(n.x) < 0.9f ? right : up;
			return Cross(n, other).normalized;
		}

		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float mc = current.magnitude, mt = target.magnitude;
			if (mc > NoLength && mt > NoLength)
			{
				float angle = Angle(current, target) * Mathf.Deg2Rad;
				float t = angle > 0f ? Math.Min(1f, maxRadiansDelta / angle) : 1f;
				Vector3 dir = SlerpUnclamped(current / mc, target / mt, t).normalized;
				float m = mc + Mathf.Clamp(mt - mc, -maxMagnitudeDelta, maxMagnitudeDelta);
				return dir * m;
			}
			return MoveTowards(current, target, maxMagnitudeDelta);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 lhs, Vector3 rhs) { return Distance(lhs, rhs) < SamePoint; }
		public static bool operator !=(Vector3 lhs, Vector3 rhs) { return !(lhs == rhs); }

		public override bool Equals(object other)
		{
			return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		}

		public override int GetHashCode() { return (x.GetHashCode() * 31 + y.GetHashCode()) * 31 + z.GetHashCode(); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	[Serializable]
	public partial struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Vector4 zero { get { return new Vector4(0f, 0f, 0f, 0f); } }

		public static implicit operator Vector4(Vector2 v) { return new Vector4(v.x, v.y, 0f, 0f); }

		public override bool Equals(object other)
		{
			return other is Vector4 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z) && w.Equals(v.w);
		}

		public override int GetHashCode() { return ((x.GetHashCode() * 31 + y.GetHashCode()) * 31 + z.GetHashCode()) * 31 + w.GetHashCode(); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w);
		}
	}
}
