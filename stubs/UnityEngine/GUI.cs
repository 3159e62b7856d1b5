// Stand-in for the game engine (no rendering, no sound device, no network): immediate-mode GUI that records each draw and routes clicks to buttons; GUIText.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter }

	public class GUIStyleState { public Color textColor = Color.black; }
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize; public TextAnchor alignment;
		public GUIStyle() { }
		/// <summary>
		/// Each read builds a new style, so changes made to it are lost, whereas Unity returns one
		/// shared instance.
		/// </summary>
		public static GUIStyle none => new GUIStyle { name = "none" };
	}
	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		struct Clip { public Vector2 offset; public Rect screen; }
		static List<Clip> clips = new List<Clip>();
		static List<GuiDraw> draws = new List<GuiDraw>();
		internal static Vector2? pressPoint, releasePoint;
		static bool clickTaken;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true, changed;
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;

		internal static void ResetAll() { clips.Clear(); draws = new List<GuiDraw>(); pressPoint = releasePoint = null; clickTaken = false; BeginScript(); }
		internal static void BeginFrame() { draws = new List<GuiDraw>(); clickTaken = false; }
		internal static void BeginScript() { matrix = Matrix4x4.identity; enabled = true; changed = false; color = backgroundColor = contentColor = Color.white; clips.Clear(); }
		internal static List<GuiDraw> EndFrame() { if (releasePoint != null) pressPoint = releasePoint = null; var d = draws; draws = new List<GuiDraw>(); return d; }

		static Vector2 Offset => clips.Count > 0 ? clips[clips.Count - 1].offset : Vector2.zero;
		static Rect ClipRect => clips.Count > 0 ? clips[clips.Count - 1].screen : new Rect(-1e6f, -1e6f, 2e6f, 2e6f);
		static Rect ToScreen(Rect r)
		{
			var o = Offset;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + o.x, r.y + o.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + o.x + r.width, r.y + o.y + r.height, 0));
			return Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
		}
		static Rect Record(string kind, Rect r, Texture tex, string text, GUIStyle st = null)
		{
			var s = ToScreen(r);
			var c = ClipRect; bool clipped = s.xMin < c.xMin || s.yMin < c.yMin || s.xMax > c.xMax || s.yMax > c.yMax;
			if (s.Overlaps(c) || s.width == 0 || s.height == 0)
				draws.Add(new GuiDraw { Kind = kind, Rect = s, Clipped = clipped, Clip = clipped ? Rect.MinMaxRect(Mathf.Max(s.xMin, c.xMin), Mathf.Max(s.yMin, c.yMin), Mathf.Min(s.xMax, c.xMax), Mathf.Min(s.yMax, c.yMax)) : s, Texture = tex == null ? null : (string.IsNullOrEmpty(tex.name) ? "(unnamed)" : tex.name), Text = tex == null || !string.IsNullOrEmpty(text) ? text ?? "" : null, Enabled = enabled,
					Color = st != null && tex == null ? color * st.normal.textColor : color, FontSize = st?.fontSize ?? 0, Alignment = st?.alignment ?? TextAnchor.UpperLeft });
			return s;
		}
		static bool Clicked(Rect s)
		{
			if (!enabled || clickTaken || releasePoint == null || pressPoint == null) return false;
			Vector2 p = pressPoint.Value, q = releasePoint.Value;
			if (!s.Contains(p) || !s.Contains(q) || !ClipRect.Contains(q)) return false;
			clickTaken = true; changed = true;
			return true;
		}

		public static void DrawTexture(Rect r, Texture t) => Record("texture", r, t ?? Texture2D.missing, null);

		public static void Label(Rect r, string text, GUIStyle s) => Record("label", r, null, text, s);

		public static bool Button(Rect r, string text) => Clicked(Record("button", r, null, text));
		public static bool Button(Rect r, string text, GUIStyle s) => Clicked(Record("button", r, null, text, s));

		public static void BeginGroup(Rect r, string text) => Push(r, Vector2.zero);
		/// <summary>
		/// An unmatched call does nothing here, whereas Unity logs an error for popping more clips
		/// than were pushed.
		/// </summary>
		public static void EndGroup() { if (clips.Count > 0) clips.RemoveAt(clips.Count - 1); }
		/// <summary>
		/// The view rectangle is ignored, no scrollbars are drawn and the scroll position comes
		/// back unchanged, whereas Unity returns a position moved by dragging or the scrollbars.
		/// </summary>
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view) { Push(pos, scroll); return scroll; }
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view, bool h, bool v) => BeginScrollView(pos, scroll, view);
		public static void EndScrollView() => EndGroup();
		static void Push(Rect r, Vector2 scroll)
		{
			var s = ToScreen(r); var c = ClipRect;
			var cl = Rect.MinMaxRect(Mathf.Max(s.xMin, c.xMin), Mathf.Max(s.yMin, c.yMin), Mathf.Min(s.xMax, c.xMax), Mathf.Min(s.yMax, c.yMax));
			clips.Add(new Clip { offset = Offset + new Vector2(r.x, r.y) - scroll, screen = cl });
		}
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		internal override void CopyFrom(Component src) { material = new Material(((GUIText)src).material); }
	}
}
