// Stand-in for UnityEngine.Random: a seedable pseudo-random source (Range(int,int) excludes max,
// Range(float,float) includes both ends).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();
		static int currentSeed;

		public static void InitState(int seed) { currentSeed = seed; rng = new System.Random(seed); }
		public static int seed
		{
			get { return currentSeed; }
			set { InitState(value); }
		}

		public static int Range(int min, int max)
		{
			if (max > min) return (int)(min + (long)(rng.NextDouble() * ((long)max - min)));
			if (max < min) return (int)(min - (long)(rng.NextDouble() * ((long)min - max)));
			return min;
		}
		public static float Range(float min, float max)
		{
			// NextDouble is in [0,1); scale onto [0,1] so that max can come up too
			double t = rng.Next(0, 16777217) / 16777216.0;
			return (float)(min + (max - min) * t);
		}
		public static float value { get { return Range(0f, 1f); } }

		public static Vector3 onUnitSphere
		{
			get
			{
				float zz = Range(-1f, 1f);
				float a = Range(0f, 2f * Mathf.PI);
				float r = Mathf.Sqrt(1f - zz * zz);
				return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), zz);
			}
		}
		public static Vector3 insideUnitSphere
		{
			get { return onUnitSphere * Mathf.Pow(value, 1f / 3f); }
		}
		public static Vector2 insideUnitCircle
		{
			get
			{
				float a = Range(0f, 2f * Mathf.PI);
				float r = Mathf.Sqrt(value);
				return new Vector2(r * Mathf.Cos(a), r * Mathf.Sin(a));
			}
		}
		public static Quaternion rotation
		{
			get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); }
		}
	}
}
