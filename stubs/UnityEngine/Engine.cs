// Stand-in for the game engine (no rendering, no sound device, no network): the host that runs frames, levels, input and records what the GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GuiDraw
	{
		public string Kind, Texture, Text;
		public Rect Rect, Clip;
		public bool Enabled, Clipped;
		public Color Color = Color.white;
		public int FontSize;
		public TextAnchor Alignment;
		public override string ToString() => Kind + " " + (Texture ?? "") + (Text != null ? "\"" + Text.Replace("\n", "\\n") + "\"" : "") + " " + Rect + (Clipped ? " clip " + Clip : "") + (Enabled ? "" : " disabled");
	}

	public static class Engine
	{
		internal static List<GameObject> gameObjects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> pendingDestroys = new List<Object>();
		internal static List<(double at, Object o)> delayedDestroys = new List<(double, Object)>();
		internal static double time, realTime, levelTime;
		internal static float timeScale = 1, deltaTime;
		internal static int frameCount;
		internal static bool inFrame, loading, buildingAsset;
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static string pendingLevel;
		public const float FrameTime = 1f / 30f;

		public static List<GuiDraw> Draws = new List<GuiDraw>();
		public static List<string> Printed = new List<string>();
		public static bool Echo = true;
		public static bool QuitRequested;
		public static string LoadedLevel = "";

		public static void Print(string s) { Printed.Add(s); if (Echo) Console.WriteLine(s); }

		public static void Reset(int seed = 0, string prefsFile = null)
		{
			foreach (var g in gameObjects.ToList()) if (g.transform.parent == null) g.Kill();
			gameObjects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroys.Clear(); delayedDestroys.Clear();
			time = realTime = levelTime = 0; timeScale = 1; deltaTime = 0; frameCount = 0; inFrame = loading = buildingAsset = false;
			pendingLevel = null; LoadedLevel = ""; QuitRequested = false;
			Draws = new List<GuiDraw>(); Printed.Clear(); WWW.Requests.Clear();
			Random.rng = new System.Random(seed);
			Input.ResetAll(); GUI.ResetAll(); Resources.ClearCache(); Physics.Reset();
			PlayerPrefs.Load(prefsFile);
			ResetGameStatics();
		}

		// A fresh run of the player starts the game's own static fields (assembly Game) from their first values too.
		static Dictionary<FieldInfo, (object v, object[] items)> statics = new Dictionary<FieldInfo, (object, object[])>();
		static HashSet<Assembly> snapped = new HashSet<Assembly>();
		static Engine() { AppDomain.CurrentDomain.AssemblyLoad += (s, e) => Snap(e.LoadedAssembly); }
		static void Snap(Assembly a)
		{
			if (a.GetName().Name != "Game" || !snapped.Add(a)) return;
			foreach (var t in a.GetTypes().Where(t => !t.ContainsGenericParameters))
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
					try { var v = f.GetValue(null); statics[f] = (v, v is IDictionary d ? d.Cast<object>().ToArray() : v is IList l ? l.Cast<object>().ToArray() : null); } catch (Exception) { }
		}
		static void ResetGameStatics()
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) Snap(a);
			foreach (var kv in statics)
			{
				var (v, items) = kv.Value;
				if (v is IDictionary d) { d.Clear(); foreach (DictionaryEntry e in items) d[e.Key] = e.Value; }
				else if (v is Array arr) { for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i); }
				else if (v is IList l) { l.Clear(); foreach (var e in items) l.Add(e); }
				kv.Key.SetValue(null, v);
			}
		}

		public static void RegisterLevel(string name, Action build) => levels[name] = build;
		internal static void RequestLevel(string name) => pendingLevel = name;

		public static void LoadLevelNow(string name)
		{
			pendingLevel = null;
			if (!levels.TryGetValue(name, out var build)) { Print("Level " + name + " is not built"); return; }
			bool was = inFrame; inFrame = false;
			foreach (var g in gameObjects.ToList()) if (!g.destroyed && g.transform.parent == null && !g.keep) g.Kill();
			inFrame = was;
			Print("Loading level " + name);
			LoadedLevel = name; levelTime = time;
			int first = components.Count;
			loading = true; inFrame = true;
			try { build(); }
			finally { loading = false; }
			try { foreach (var c in components.Skip(first).ToList()) Refresh(c); FlushDestroys(); }
			finally { inFrame = was; }
			// OnLevelWasLoaded receives the level's position in registration order, whereas Unity
			// passes the scene's index in the build settings.
			foreach (var c in components.OfType<MonoBehaviour>().ToList()) if (c.enabledState) Call(c, "OnLevelWasLoaded", levels.Keys.ToList().IndexOf(name));
		}

		public static void Wait(float seconds) { int n = (int)Math.Round(seconds * 30); for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

		public static void Frame()
		{
			frameCount++;
			// Every frame advances game time by exactly FrameTime times timeScale, unlike Unity,
			// where Time.deltaTime is the measured length of the last frame.
			deltaTime = FrameTime * timeScale;
			time += deltaTime; realTime += FrameTime;
			inFrame = true;
			try
			{
				var snap = components.OfType<MonoBehaviour>().ToList();
				foreach (var mb in snap) if (Live(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
				// FixedUpdate runs once per frame and physics steps by that frame's deltaTime, or
				// not at all while timeScale is 0; Unity calls FixedUpdate zero or more times a
				// frame at fixed Time.fixedDeltaTime steps.
				if (deltaTime > 0) { foreach (var mb in snap) if (Live(mb) && mb.started) Call(mb, "FixedUpdate"); Physics.Step(deltaTime); }
				foreach (var mb in snap) if (Live(mb) && mb.started) Call(mb, "Update");
				foreach (var inv in invokes.ToList())
				{
					if (!invokes.Contains(inv) || inv.at > time + 1e-6) continue;
					if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
					if (!inv.owner.go.activeInHierarchy) continue;
					if (inv.rate > 0) inv.at = Math.Max(inv.at + inv.rate, time + 1e-4); else invokes.Remove(inv);
					var m = FindMethod(inv.owner.GetType(), inv.method);
					if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
					else Call(inv.owner, inv.method);
				}
				foreach (var c in coroutines.ToList())
				{
					if (c.done || c.owner.destroyed) { Drop(c); continue; }
					if (c.steppedFrame == frameCount || (c.waitFor != null && !c.waitFor.done) || c.resumeAt > time + 1e-6) continue;
					c.Step();
					if (c.done) Drop(c);
				}
				foreach (var c in components.ToList()) if (!c.destroyed && c.go.activeInHierarchy) { if (c is Animation a) a.Advance(deltaTime); else if (c is AudioSource s) s.Advance(FrameTime); }
				foreach (var mb in snap) if (Live(mb) && mb.started) Call(mb, "LateUpdate");
				FlushDestroys();
				GUI.BeginFrame();
				// Each live script gets one OnGUI call per frame; Unity calls OnGUI several times
				// a frame, once for each GUI event such as layout, repaint and input.
				foreach (var mb in components.OfType<MonoBehaviour>().ToList()) if (Live(mb) && mb.started) { GUI.BeginScript(); Call(mb, "OnGUI"); }
				Draws = GUI.EndFrame();
				FlushDestroys();
			}
			finally { inFrame = false; Input.EndFrame(); }
			if (pendingLevel != null) LoadLevelNow(pendingLevel);
		}
		static void Drop(Coroutine c) { coroutines.Remove(c); c.owner.coroutines.Remove(c); }
		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy && mb.awoken;

		static void FlushDestroys()
		{
			foreach (var d in delayedDestroys.ToList()) if (d.at <= time + 1e-6) { delayedDestroys.Remove(d); pendingDestroys.Add(d.o); }
			while (pendingDestroys.Count > 0) { var l = pendingDestroys.ToList(); pendingDestroys.Clear(); foreach (var o in l) Object.DestroyImmediate(o); }
		}

		public static void Click(float x, float y)
		{
			Input.SetTouch(TouchPhase.Began, new Vector2(x, Screen.height - y), Vector2.zero); Input.SetMouse(true, false, new Vector2(x, Screen.height - y));
			GUI.pressPoint = new Vector2(x, y);
			Frame();
			Input.SetTouch(TouchPhase.Ended, new Vector2(x, Screen.height - y), Vector2.zero); Input.SetMouse(false, true, new Vector2(x, Screen.height - y));
			GUI.releasePoint = new Vector2(x, y);
			Frame();
		}

		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			const int steps = 5;
			Vector2 a = new Vector2(x1, Screen.height - y1), b = new Vector2(x2, Screen.height - y2), prev = a;
			Input.SetTouch(TouchPhase.Began, a, Vector2.zero); Input.SetMouse(true, false, a); GUI.pressPoint = new Vector2(x1, y1);
			Frame();
			for (int i = 1; i <= steps; i++)
			{
				var p = Vector2.Lerp(a, b, i / (float)steps);
				Input.SetTouch(TouchPhase.Moved, p, p - prev); Input.SetMouse(false, false, p); prev = p;
				Frame();
			}
			Input.SetTouch(TouchPhase.Ended, b, Vector2.zero); Input.SetMouse(false, true, b); GUI.releasePoint = new Vector2(x2, y2);
			Frame();
		}

		public static void Key(KeyCode k) { Input.keysDown.Add(k); Frame(); }

		public static bool Send(string objectName, string method, string arg)
		{
			var g = GameObject.Find(objectName);
			if (g == null) { Print("SendMessage: no object " + objectName); return false; }
			return Message(g, method, arg, false);
		}

		public static string ScreenText()
		{
			var sb = new System.Text.StringBuilder();
			foreach (var d in Draws) sb.AppendLine(d.ToString());
			foreach (var g in components.OfType<GUIText>().Where(t => !t.destroyed && t.enabled && t.go.activeInHierarchy)) sb.AppendLine("guitext \"" + g.text + "\"");
			return sb.ToString();
		}

		// --- callbacks ---
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (var x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(mi => mi.Name == name).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
			return methods[(t, name)] = m;
		}
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			var m = FindMethod(mb.GetType(), name);
			if (m == null) return;
			Invoke(mb, m, args.Length == 0 ? null : args[0], args.Length > 0);
		}
		static bool Invoke(MonoBehaviour mb, MethodInfo m, object arg, bool hasArg)
		{
			var ps = m.GetParameters();
			object[] a = null;
			if (ps.Length > 0)
			{
				a = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++) a[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
				if (hasArg && (arg != null || !ps[0].HasDefaultValue)) a[0] = arg != null && !ps[0].ParameterType.IsInstanceOfType(arg) ? Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) : arg;
			}
			try
			{
				var r = m.Invoke(mb, a);
				if (r is IEnumerator e && !mb.destroyed) mb.StartCo(e, m.Name);
			}
			catch (Exception e) { LogException(e, mb, m.Name); }
			return true;
		}
		internal static bool Message(GameObject g, string method, object arg, bool hasArg)
		{
			bool any = false;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				var m = FindMethod(mb.GetType(), method);
				if (m == null || mb.destroyed) continue;
				any = true; Invoke(mb, m, arg, hasArg || arg != null);
			}
			// When no script on the object has the method, this simply returns false, while
			// Unity's SendMessage with its default option logs an error for a missing receiver.
			return any;
		}
		internal static void LogException(Exception e, MonoBehaviour mb, string method)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var at = (e.StackTrace ?? "").Split('\n').Select(s => s.Trim()).FirstOrDefault(s => s.Length > 0) ?? "";
			Print(e.GetType().Name + ": " + e.Message + " (in " + mb.GetType().Name + "." + method + ") " + at);
		}
		internal static string CoroutineName(IEnumerator e)
		{
			var n = e.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		// --- activation ---
		internal static void Refresh(Component c)
		{
			if (c.destroyed || c.go.asset || loading) return;
			bool act = c.go.activeInHierarchy;
			if (c is Animation an) { bool on = act && an.enabled; if (on && !an.wasOn && an.playAutomatically && an.clip != null) an.Play(); an.wasOn = on; return; }
			if (!(c is MonoBehaviour mb)) return;
			if (act && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); if (mb.destroyed) return; }
			bool should = act && mb.enabled && mb.awoken;
			if (should != mb.enabledState) { mb.enabledState = should; Call(mb, should ? "OnEnable" : "OnDisable"); }
			if (!act) mb.StopAllCoroutines();
		}
		internal static void RefreshTree(GameObject g)
		{
			if (g.asset || loading) return;
			foreach (var t in g.transform.AllDescendants().ToList()) foreach (var c in t.gameObject.components.ToList()) Refresh(c);
		}

		// --- instantiate ---
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				// The clone's instance ID is the original's plus a fixed amount, so every clone of
				// one original gets the same ID; Unity's Instantiate gives each copy its own new
				// instance ID.
				var o = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, original.GetInstanceID() + 1000000);
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(srcGo, map);
			foreach (var kv in map) if (kv.Value is Component c) Remap(c, map);
			root.name = srcGo.name + "(Clone)";
			if (srcGo.asset) root.activeSelfFlag = true;
			if (pos.HasValue) root.transform.position = pos.Value;
			if (rot.HasValue) root.transform.rotation = rot.Value;
			RefreshTree(root);
			return original is Component ? map[original] : root;
		}
		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelfFlag = src.activeSelfFlag;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.CopyFrom(src.transform);
			foreach (var sc in src.components)
			{
				if (sc is Transform || sc.destroyed) continue;
				var c = g.AddRaw(sc.GetType());
				map[sc] = c;
				CopyFields(sc, c);
				c.CopyFrom(sc);
			}
			foreach (var ch in src.transform.children) CloneTree(ch.gameObject, map).transform.SetParent(g.transform, false);
			return g;
		}
		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (var x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(Component) && x != typeof(Transform); x = x.BaseType)
				foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Assembly == typeof(Engine).Assembly || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !IsDictionary(f.FieldType)))
						yield return f;
			if (typeof(Behaviour).IsAssignableFrom(t)) foreach (var f in typeof(Behaviour).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
		}
		static bool IsDictionary(Type t) => typeof(IDictionary).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t);
		static void CopyFields(Component src, Component dst) { foreach (var f in Fields(src.GetType()).Distinct()) f.SetValue(dst, f.GetValue(src)); }
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			if (c.GetType().Assembly == typeof(Engine).Assembly) return;
			foreach (var f in Fields(c.GetType()).Distinct())
			{
				var v = f.GetValue(c);
				if (v is Object o) { if (map.TryGetValue(o, out var n)) f.SetValue(c, n); }
				else if (v is Array arr && arr.Rank == 1)
				{
					var copy = (Array)arr.Clone();
					for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var n)) copy.SetValue(n, i);
					f.SetValue(c, copy);
				}
				else if (v is IList list && v.GetType().IsGenericType)
				{
					var copy = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var n) ? n : e);
					f.SetValue(c, copy);
				}
			}
		}
	}
}
