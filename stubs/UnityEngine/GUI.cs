// A plain stand-in for the Unity engine's immediate-mode GUI: nothing is drawn; each call of the frame is
// recorded as a line (kind, screen rect, text or texture name) for the host to print. A button answers a
// click of the left mouse button whose point lies in its rect; the first such button takes the click.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		// No font here: each character is taken as half the font size wide (12 when no size is set), a line as the size high.
		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize > 0 ? fontSize : 12;
			return new Vector2(content.text.Length * size / 2f, size);
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static int depth;
		public static readonly List<string> drawn = new List<string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static bool clickOpen;

		internal static void BeginFrame()
		{
			drawn.Clear();
			groups.Clear();
			clickOpen = Input.GetButtonDown("Fire1");
		}

		internal static void Reset() { BeginFrame(); skin = null; depth = 0; }

		static Rect Place(Rect r)
		{
			foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
			return r;
		}

		static void Record(string kind, Rect r, string content, GUIStyle style)
		{
			string line = kind + " " + Place(r) + " " + content;
			if (style != null && style.normal.textColor.a > 0)
			{
				Color c = style.normal.textColor;
				line += string.Format(" #{0:X2}{1:X2}{2:X2} size {3}", (int)(c.r * 255 + 0.5f), (int)(c.g * 255 + 0.5f), (int)(c.b * 255 + 0.5f), style.fontSize);
			}
			drawn.Add(line);
		}

		static string Name(Texture t) { return "<" + (t == null ? "none" : t.name) + ">"; }

		public static void Label(Rect position, string text) { Record("label", position, "\"" + text + "\"", null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, "\"" + text + "\"", style); }
		public static void Label(Rect position, Texture image) { Record("label", position, Name(image), null); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Record("label", position, Name(image), style); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, Name(image), null); }

		public static bool Button(Rect position, string text) { return Press(position, "\"" + text + "\""); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(position, "\"" + text + "\""); }
		public static bool Button(Rect position, Texture image) { return Press(position, Name(image)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(position, Name(image)); }

		static bool Press(Rect position, string content)
		{
			Record("button", position, content, null);
			Rect r = Place(position);
			Vector3 m = Input.mousePosition;
			if (!clickOpen || !r.Contains(new Vector3(m.x, Screen.height - m.y, 0))) return false;
			clickOpen = false;
			return true;
		}

		public static void BeginGroup(Rect position) { groups.Push(new Vector2(position.x, position.y)); }
		public static void EndGroup() { groups.Pop(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}
	}
}
