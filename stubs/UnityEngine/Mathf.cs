// Stands in for the Unity engine's Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		public static float Lerp(float from, float to, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			return from + (to - from) * t;
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}
	}
}
