// Stands in for the Unity engine's Time: the length of the frame that runs, set by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}
}
