// Stands in for the Unity engine's Screen: its size in pixels, set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; }

		public static int height { get; set; }
	}
}
