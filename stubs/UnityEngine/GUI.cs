// Stand-in for the game engine (no rendering, no sound device, no network): immediate-mode GUI that records each draw and routes clicks to buttons; GUIText.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextClipping { Overflow, Clip }
	public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }

	public class RectOffset { public int left, right, top, bottom; public RectOffset() { } public RectOffset(int l, int r, int t, int b) { left = l; right = r; top = t; bottom = b; } public int horizontal => left + right; public int vertical => top + bottom; }
	public class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }
	public class GUIContent
	{
		public string text = "", tooltip = ""; public Texture image;
		public GUIContent() { } public GUIContent(string t) { text = t; } public GUIContent(Texture i) { image = i; }
		public GUIContent(string t, Texture i) { text = t; image = i; } public GUIContent(string t, string tip) { text = t; tooltip = tip; }
		public GUIContent(GUIContent o) { text = o.text; image = o.image; tooltip = o.tooltip; }
		public static GUIContent none => new GUIContent();
	}
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), hover = new GUIStyleState(), focused = new GUIStyleState(),
			onNormal = new GUIStyleState(), onActive = new GUIStyleState(), onHover = new GUIStyleState(), onFocused = new GUIStyleState();
		public int fontSize; public FontStyle fontStyle; public Font font; public TextAnchor alignment; public bool wordWrap, richText = true, stretchWidth = true, stretchHeight;
		public TextClipping clipping; public ImagePosition imagePosition; public Vector2 contentOffset; public float fixedWidth, fixedHeight;
		public RectOffset border = new RectOffset(), padding = new RectOffset(), margin = new RectOffset(), overflow = new RectOffset();
		public GUIStyle() { }
		public GUIStyle(GUIStyle o)
		{
			if (o == null) return;
			name = o.name; fontSize = o.fontSize; fontStyle = o.fontStyle; font = o.font; alignment = o.alignment; wordWrap = o.wordWrap; richText = o.richText;
			clipping = o.clipping; imagePosition = o.imagePosition; contentOffset = o.contentOffset; fixedWidth = o.fixedWidth; fixedHeight = o.fixedHeight;
			normal = new GUIStyleState { textColor = o.normal.textColor, background = o.normal.background }; active = new GUIStyleState { textColor = o.active.textColor, background = o.active.background };
			hover = new GUIStyleState { textColor = o.hover.textColor, background = o.hover.background };
		}
		public static GUIStyle none => new GUIStyle { name = "none" };
		public float lineHeight => (fontSize > 0 ? fontSize : 14) * 1.2f;
		public Vector2 CalcSize(GUIContent c) => new Vector2((c?.text?.Length ?? 0) * (fontSize > 0 ? fontSize : 14) * 0.55f, lineHeight);
		public float CalcHeight(GUIContent c, float width) => lineHeight;
		public static implicit operator GUIStyle(string s) => new GUIStyle { name = s };
	}
	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle(), textArea = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(), window = new GUIStyle(),
			horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(), verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle(),
			horizontalScrollbar = new GUIStyle(), verticalScrollbar = new GUIStyle(), scrollView = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}
	public class Font : Object { }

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
		public static int depth;
		public static GUISkin skin = new GUISkin();
		public static string tooltip = "";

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
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) => DrawTexture(r, t);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha) => DrawTexture(r, t);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha, float aspect) => DrawTexture(r, t);
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect uv) => DrawTexture(r, t);
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect uv, bool alpha) => DrawTexture(r, t);

		public static void Label(Rect r, string text) => Record("label", r, null, text);
		public static void Label(Rect r, string text, GUIStyle s) => Record("label", r, null, text, s);
		public static void Label(Rect r, Texture t) => Record("label", r, t, null);
		public static void Label(Rect r, Texture t, GUIStyle s) => Record("label", r, t, null, s);
		public static void Label(Rect r, GUIContent c) => Record("label", r, c.image, c.text);
		public static void Label(Rect r, GUIContent c, GUIStyle s) => Record("label", r, c.image, c.text, s);
		public static void Box(Rect r, string text) => Record("box", r, null, text);
		public static void Box(Rect r, string text, GUIStyle s) => Record("box", r, null, text, s);
		public static void Box(Rect r, Texture t) => Record("box", r, t, null);
		public static void Box(Rect r, Texture t, GUIStyle s) => Record("box", r, t, null, s);
		public static void Box(Rect r, GUIContent c) => Record("box", r, c.image, c.text);
		public static void Box(Rect r, GUIContent c, GUIStyle s) => Record("box", r, c.image, c.text, s);

		public static bool Button(Rect r, string text) => Clicked(Record("button", r, null, text));
		public static bool Button(Rect r, string text, GUIStyle s) => Clicked(Record("button", r, null, text, s));
		public static bool Button(Rect r, Texture t) => Clicked(Record("button", r, t, null));
		public static bool Button(Rect r, Texture t, GUIStyle s) => Clicked(Record("button", r, t, null, s));
		public static bool Button(Rect r, GUIContent c) => Clicked(Record("button", r, c.image, c.text));
		public static bool Button(Rect r, GUIContent c, GUIStyle s) => Clicked(Record("button", r, c.image, c.text, s));
		public static bool RepeatButton(Rect r, string text) => Clicked(Record("button", r, null, text));
		public static bool RepeatButton(Rect r, Texture t, GUIStyle s) => Clicked(Record("button", r, t, null));
		public static bool Toggle(Rect r, bool v, string text) => Clicked(Record("toggle", r, null, text)) ? !v : v;
		public static bool Toggle(Rect r, bool v, string text, GUIStyle s) => Toggle(r, v, text);
		public static bool Toggle(Rect r, bool v, Texture t) => Clicked(Record("toggle", r, t, null)) ? !v : v;
		public static bool Toggle(Rect r, bool v, Texture t, GUIStyle s) => Toggle(r, v, t);
		public static float HorizontalSlider(Rect r, float v, float a, float b) { Record("slider", r, null, v.ToString(System.Globalization.CultureInfo.InvariantCulture)); return v; }
		public static float HorizontalSlider(Rect r, float v, float a, float b, GUIStyle s, GUIStyle th) => HorizontalSlider(r, v, a, b);
		public static float VerticalSlider(Rect r, float v, float a, float b) => HorizontalSlider(r, v, a, b);
		public static float VerticalSlider(Rect r, float v, float a, float b, GUIStyle s, GUIStyle th) => HorizontalSlider(r, v, a, b);
		public static string TextField(Rect r, string text) { Record("textfield", r, null, text); return text; }
		public static string TextField(Rect r, string text, int max) => TextField(r, text);
		public static string TextField(Rect r, string text, GUIStyle s) => TextField(r, text);

		public static void BeginGroup(Rect r) => Push(r, Vector2.zero);
		public static void BeginGroup(Rect r, string text) => Push(r, Vector2.zero);
		public static void BeginGroup(Rect r, Texture t) { Record("texture", r, t, null); Push(r, Vector2.zero); }
		public static void BeginGroup(Rect r, GUIStyle s) => Push(r, Vector2.zero);
		public static void BeginGroup(Rect r, string text, GUIStyle s) => Push(r, Vector2.zero);
		public static void BeginGroup(Rect r, GUIContent c) => Push(r, Vector2.zero);
		public static void EndGroup() { if (clips.Count > 0) clips.RemoveAt(clips.Count - 1); }
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view) { Push(pos, scroll); return scroll; }
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view, bool h, bool v) => BeginScrollView(pos, scroll, view);
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view, GUIStyle h, GUIStyle v) => BeginScrollView(pos, scroll, view);
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view, bool ah, bool av, GUIStyle h, GUIStyle v) => BeginScrollView(pos, scroll, view);
		public static void EndScrollView() => EndGroup();
		public static void EndScrollView(bool handle) => EndGroup();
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
		public Color color = Color.white;
		public int fontSize; public FontStyle fontStyle; public Font font;
		public TextAnchor anchor; public TextAlignment alignment; public Vector2 pixelOffset; public float lineSpacing = 1; public bool richText = true;
		internal override void CopyFrom(Component src) { material = new Material(((GUIText)src).material); }
	}
}
