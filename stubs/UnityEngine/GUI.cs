// Stands in for the Unity engine's GUI. Nothing is painted: during a Repaint event each texture
// and label is written down, with the part of its rect on the screen that its group leaves
// visible, in Engine.Drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static Stack<Rect> groups = new Stack<Rect>();

		public static Color color { get; set; } = new Color(1f, 1f, 1f);

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Draw(image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(text, position);
		}

		public static void Box(Rect position, string text)
		{
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(Offset(position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		static Rect Offset(Rect position)
		{
			if(groups.Count == 0)
			{
				return position;
			}
			// Drawing in a group is offset by it and clipped to it.
			Rect group = groups.Peek();
			float x = Math.Max(group.x, group.x + position.x);
			float y = Math.Max(group.y, group.y + position.y);
			float right = Math.Min(group.x + group.width, group.x + position.x + position.width);
			float bottom = Math.Min(group.y + group.height, group.y + position.y + position.height);
			return new Rect(x, y, Math.Max(0f, right - x), Math.Max(0f, bottom - y));
		}

		static void Draw(string what, Rect position)
		{
			if(Event.current.type == EventType.Repaint)
			{
				Engine.Drawn.Add(new KeyValuePair<string, Rect>(what, Offset(position)));
			}
		}
	}
}
