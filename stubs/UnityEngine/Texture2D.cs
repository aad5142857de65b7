// Stands in for the Unity engine's Texture2D: a blank image known by its name.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}
}
