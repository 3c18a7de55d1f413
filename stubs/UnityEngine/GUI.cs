// Stand-in for the Unity engine's immediate-mode GUI: each call adds what it shows to `drawn`,
// which the host reads, and a click the host queues makes the first Button holding it return true.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
	}

	public static class GUI
	{
		public record Shown(string kind, Rect rect, string text);

		public static GUISkin skin;
		public static readonly List<Shown> drawn = new List<Shown>();
		// A screen point (y from the top) that the next Button holding it takes, once.
		public static Vector2? click;

		public static void Label(Rect position, string text) => drawn.Add(new Shown("Label", position, text));
		public static void Box(Rect position, string text) => drawn.Add(new Shown("Box", position, text));
		public static void DrawTexture(Rect position, Texture image) => drawn.Add(new Shown("Texture", position, image?.name));
		public static bool Button(Rect position, Texture image) => Press(new Shown("Button", position, image?.name));
		public static bool Button(Rect position, string text) => Press(new Shown("Button", position, text));

		private static bool Press(Shown button)
		{
			drawn.Add(button);
			if (click is Vector2 point && button.rect.Contains(point))
			{
				click = null;
				return true;
			}
			return false;
		}
	}
}
