// Stand-in for UnityEngine.Random: a seedable pseudo-random source (Range(int,int) excludes max,
// Range(float,float) includes both ends).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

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
	}
}
