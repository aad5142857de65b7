// Stands in for the Unity engine's Input: the pointer (origin bottom left), whether its button
// is held, and the keys pressed for this frame. Engine.Tap and Engine.Key set them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static bool buttonHeld;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && buttonHeld;
		}
	}
}
