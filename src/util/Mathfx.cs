using UnityEngine;

namespace util
{
	public static class Mathfx
	{
		/// <summary>
		/// Eases from start to end with a smooth start and stop (the Hermite curve 3v² - 2v³).
		/// </summary>
		public static float Hermite(float start, float end, float value)
		{
			return Mathf.Lerp(start, end, value * value * (3.0f - 2.0f * value));
		}
	}
}
