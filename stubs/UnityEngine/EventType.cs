// Stands in for the Unity engine's EventType: the events the scripts read.
namespace UnityEngine
{
	public enum EventType
	{
		MouseDown,
		MouseUp,
		Repaint
	}
}
