// Stands in for the Unity engine's Event: the GUI event that the running OnGUI pass handles.
namespace UnityEngine
{
	public class Event
	{
		public static Event current { get; internal set; } = new Event();

		public EventType type { get; internal set; }
	}
}
