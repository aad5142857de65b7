// Stands in for the Unity engine's TextAnchor: the values the scripts use.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperCenter,
		MiddleLeft,
		MiddleCenter,
		LowerCenter
	}
}
