// Stands in for the Unity engine's GUIStyle. CalcHeight measures text as lines of a fixed
// character width and line height.
using System;

namespace UnityEngine
{
	public class GUIStyle
	{
		const float CHAR_WIDTH = 8f;
		const float LINE_HEIGHT = 18f;

		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public TextAnchor alignment;
		public bool wordWrap;

		public float CalcHeight(GUIContent content, float width)
		{
			int charsPerLine = Math.Max(1, (int)(width / CHAR_WIDTH));
			int lines = Math.Max(1, (content.text.Length + charsPerLine - 1) / charsPerLine);
			return lines * LINE_HEIGHT;
		}
	}
}
