// Stands in for the Unity engine's Font.
namespace UnityEngine
{
	public class Font : Object
	{
	}
}
