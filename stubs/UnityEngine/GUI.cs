// Stand-in for Unity's immediate-mode GUI: GUI, GUILayout, skins and styles, Graphics.DrawTexture; every control drawn is recorded for the host.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum ImagePosition { ImageLeft }
	public enum ScaleMode { StretchToFill }

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public ImagePosition imagePosition;
		public GUIStyleState normal = new GUIStyleState();
	}
	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
	}
	public class GUIContent
	{
		public string text = "";
		public Texture image;
	}
	public class GUILayoutOption { internal float width; }

	public static class GUI
	{
		// A group is an area or a scroll view: its origin on screen and where GUILayout puts the next control.
		class Group { public float x, y, width, cx, cy; public bool horizontal; }
		/// <summary>
		/// Every GUILayout control gets a fixed 25-pixel row and, in a horizontal group, a width of
		/// 100 unless Width is given, whereas Unity sizes controls from their content and style.
		/// </summary>
		const float Row = 25, DefaultWidth = 100;
		static List<Group> groups = new List<Group>();
		static GUISkin current;

		public static GUISkin skin { get { return current ?? (current = new GUISkin()); } set { current = value; } }

		internal static void BeginFrame()
		{
			groups.Clear();
			groups.Add(new Group { width = Screen.width });
			current = null;
		}
		static Group Top { get { if (groups.Count == 0) BeginFrame(); return groups[groups.Count - 1]; } }
		static Rect Place(Rect r) { Group g = Top; return new Rect(g.x + r.x, g.y + r.y, r.width, r.height); }

		internal static void Record(string kind, Rect r, string text) { Player.Drawn.Add(new Drawn { Kind = kind, Area = r, Text = text }); }
		static string NameOf(Texture t) { return ReferenceEquals(t, null) ? "" : t.name; }

		internal static bool Press(Rect r)
		{
			if (Player.click == null || !r.Contains(Player.click.Value)) return false;
			Player.click = null;
			return true;
		}
		public static bool Button(Rect position, string text) { Rect r = Place(position); Record("button", r, text); return Press(r); }
		public static bool Button(Rect position, Texture image) { return Button(position, "[" + NameOf(image) + "]"); }
		public static bool Button(Rect position, GUIContent content)
		{
			string text = content.text;
			if (!ReferenceEquals(content.image, null)) text = (text + " [" + NameOf(content.image) + "]").Trim();
			return Button(position, text);
		}
		public static void Label(Rect position, string text) { Record("label", Place(position), text); }
		public static void Box(Rect position, string text) { Record("box", Place(position), text); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", Place(position), NameOf(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode mode) { DrawTexture(position, image); }

		/// <summary>
		/// Unlike Unity, the view rectangle and scrollbar flags are ignored, nothing is clipped,
		/// and the scroll position comes back unchanged, so the view never scrolls.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Rect r = Place(position);
			groups.Add(new Group { x = r.x - scrollPosition.x, y = r.y - scrollPosition.y, width = position.width });
			return scrollPosition;
		}
		public static void EndScrollView() { EndGroup(); }
		internal static void BeginGroup(Rect r)
		{
			Rect p = Place(r);
			groups.Add(new Group { x = p.x, y = p.y, width = r.width });
		}
		internal static void EndGroup()
		{
			if (groups.Count < 2) throw new System.InvalidOperationException("EndGroup without a matching Begin");
			groups.RemoveAt(groups.Count - 1);
		}

		// GUILayout: rows of fixed height from the top of the group, side by side in a horizontal group.
		internal static Rect Next(GUILayoutOption[] options)
		{
			Group g = Top;
			float w = g.horizontal ? DefaultWidth : g.width;
			foreach (GUILayoutOption o in options) w = o.width;
			Rect r = new Rect(g.x + g.cx, g.y + g.cy, w, Row);
			if (g.horizontal) g.cx += w;
			else g.cy += Row;
			return r;
		}
		internal static void Horizontal(bool begin)
		{
			Group g = Top;
			if (begin) { g.horizontal = true; g.cx = 0; return; }
			if (!g.horizontal) throw new System.InvalidOperationException("EndHorizontal without BeginHorizontal");
			g.horizontal = false;
			g.cx = 0;
			g.cy += Row;
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static void BeginArea(Rect screenRect) { GUI.BeginGroup(screenRect); }
		public static void EndArea() { GUI.EndGroup(); }
		/// <summary>
		/// The layout options are ignored here, unlike Unity.
		/// </summary>
		public static void BeginHorizontal(params GUILayoutOption[] options) { GUI.Horizontal(true); }
		public static void EndHorizontal() { GUI.Horizontal(false); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("label", GUI.Next(options), text); }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Rect r = GUI.Next(options);
			GUI.Record("button", r, text);
			return GUI.Press(r);
		}
		// Returns the text the host typed, once.
		public static string TextField(string text, params GUILayoutOption[] options)
		{
			if (Player.typed != null) { text = Player.typed; Player.typed = null; }
			GUI.Record("textfield", GUI.Next(options), text);
			return text;
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture) { GUI.DrawTexture(screenRect, texture); }
	}
}
