// Stand-in for Unity's engine (UnityEngine): the immediate-mode GUI. Not the engine: nothing is rendered; every draw
// of the frame is recorded for the host, and the click and typing that the host queued are answered.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle textField = new GUIStyle { name = "textfield" };
		public GUIStyle box = new GUIStyle { name = "box" };
	}

	public static class GUI
	{
		public class Draw
		{
			public string kind, text, style;
			public override string ToString() { return kind + " \"" + text + "\"" + (style == "" ? "" : " [" + style + "]"); }
		}

		public static GUISkin skin = new GUISkin();
		public static int depth;
		// What the last frame drew, in order.
		public static List<Draw> drawn = new List<Draw>();
		// The host's queued click (a button's text, or an image button's style name) and typing; each is taken once.
		public static string click;
		public static string typed;
		public static bool clicked;

		static void Record(string kind, string text, GUIStyle style)
		{
			drawn.Add(new Draw { kind = kind, text = text, style = style == null ? "" : style.name });
		}

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, style); }
		public static void Box(Rect position, string text) { Record("box", text, skin.box); }

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			drawn.Add(new Draw { kind = "texture", text = image == null ? "" : image.name, style = "" });
		}

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", text, style);
			if (click == null || (text != "" ? text != click : style == null || style.name != click)) return false;
			click = null;
			clicked = true;
			return true;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null)
			{
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			Record("textfield", text, skin.textField);
			return text;
		}
	}
}
