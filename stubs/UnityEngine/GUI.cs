// Stand-in for the Unity engine (not the engine): the immediate GUI as text. Each call adds a line
// to Player.Drawn instead of pixels, and GUI.Button takes a pending click that falls inside it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = Color.white;
		static readonly Stack<Rect> groups = new Stack<Rect>();

		public static void BeginGroup(Rect position)
		{
			position = Draw("BeginGroup", position, "", 0);
			groups.Push(position);
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		/// <summary>
		/// Of the style only fontSize is logged. Its alignment, colours, background, word wrap and
		/// font style, which Unity applies when drawing, change nothing here.
		/// </summary>
		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("Box", position, text, style.fontSize);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text, style.fontSize);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture", position, image?.name, 0);
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, new GUIStyle());
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Draw("Button", position, text, style.fontSize);
			if (!Player.clicked || Player.clickX < r.x || Player.clickX >= r.x + r.width || Player.clickY < r.y || Player.clickY >= r.y + r.height)
				return false;
			Player.clicked = false;
			return true;
		}

		// Logs the call with its rect moved into screen coordinates, and returns that rect.
		static Rect Draw(string kind, Rect r, string text, int fontSize)
		{
			if (groups.Count > 0)
				r = new Rect(groups.Peek().x + r.x, groups.Peek().y + r.y, r.width, r.height);
			Player.Drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.###}, {2:0.###}, {3:0.###}, {4:0.###}) \"{5}\" size {6} alpha {7:0.###}",
				kind, r.x, r.y, r.width, r.height, text, fontSize, color.a));
			return r;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public bool wordWrap;
		public TextAnchor alignment;
		public FontStyle fontStyle;
	}
}
