// Stand-in for the game engine (no rendering, no sound device, no network): time, screen, application, saved preferences, log, resources, web requests, device and settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.deltaTime;
		public static float smoothDeltaTime => Engine.deltaTime;
		public static float unscaledDeltaTime => Engine.FrameTime;
		public static float unscaledTime => (float)Engine.realTime;
		public static float realtimeSinceStartup => (float)Engine.realTime;
		public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelTime);
		public static float fixedDeltaTime { get => Engine.FrameTime; set { } }
		public static float fixedTime => (float)Engine.time;
		public static float maximumDeltaTime { get => 0.333f; set { } }
		public static int frameCount => Engine.frameCount;
		public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = Math.Max(0, value); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public static class Screen
	{
		public static int width => 960;
		public static int height => 640;
		public static float dpi => 326;
		public static bool showCursor { get; set; } = true;
		public static bool lockCursor { get; set; }
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static void SetResolution(int w, int h, bool full) { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public static class Application
	{
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static bool isMobilePlatform => true;
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string loadedLevelName => Engine.LoadedLevel;
		public static int loadedLevel => Engine.LevelIndex(Engine.LoadedLevel);
		public static bool isLoadingLevel => false;
		public static int targetFrameRate { get; set; } = 30;
		public static bool runInBackground { get; set; }
		public static string persistentDataPath => Path.GetTempPath();
		public static string dataPath => AppContext.BaseDirectory;
		public static string version => "1.0";
		public static string unityVersion => "4.0.0";
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { WWW.Requests.Add(url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;
		internal static void Load(string path)
		{
			values.Clear(); file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var p = line.Split('\t'); if (p.Length != 3) continue;
				string k = Un(p[1]), v = Un(p[2]);
				values[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}
		static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Un(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { char c = s[++i]; sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
		static void Set(string k, object v) { values[k] = v; Save(); }
		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Esc(kv.Key) + "\t" + Esc(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
		public static void SetInt(string k, int v) => Set(k, v);
		public static void SetFloat(string k, float v) => Set(k, v);
		public static void SetString(string k, string v) => Set(k, v ?? "");
		public static int GetInt(string k) => GetInt(k, 0);
		public static int GetInt(string k, int d) => values.TryGetValue(k, out var v) && v is int i ? i : d;
		public static float GetFloat(string k) => GetFloat(k, 0);
		public static float GetFloat(string k, float d) => values.TryGetValue(k, out var v) && v is float f ? f : d;
		public static string GetString(string k) => GetString(k, "");
		public static string GetString(string k, string d) => values.TryGetValue(k, out var v) && v is string s ? s : d;
		public static bool HasKey(string k) => values.ContainsKey(k);
		public static void DeleteKey(string k) { values.Remove(k); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static bool isDebugBuild => false;
		public static void Log(object m) => Engine.Print(m?.ToString() ?? "Null");
		public static void Log(object m, Object ctx) => Log(m);
		public static void LogWarning(object m) => Log(m);
		public static void LogWarning(object m, Object ctx) => Log(m);
		public static void LogError(object m) => Log(m);
		public static void LogError(object m, Object ctx) => Log(m);
		public static void LogException(Exception e) => Log(e.GetType().Name + ": " + e.Message);
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
		public static void Break() { }
	}

	public static class Resources
	{
		static Dictionary<string, Func<Object>> makers = new Dictionary<string, Func<Object>>();
		static Dictionary<string, (int w, int h)> sizes = new Dictionary<string, (int, int)>();
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static void Register(string path, Func<Object> make) { makers[path] = make; cache.Remove(path); }
		public static void RegisterTexture(string path, int w, int h) { sizes[path] = (w, h); cache.Remove(path); }
		internal static void ClearCache() => cache.Clear();
		public static Object Load(string path)
		{
			if (cache.TryGetValue(path, out var o) && o) return o;
			if (makers.TryGetValue(path, out var make))
			{
				bool was = Engine.buildingAsset; Engine.buildingAsset = true;
				try { o = make(); } finally { Engine.buildingAsset = was; }
			}
			else { var s = sizes.TryGetValue(path, out var z) ? z : (64, 64); o = new Texture2D(s.Item1, s.Item2) { name = path }; }
			if (o != null && string.IsNullOrEmpty(o.name)) o.name = path.Substring(path.LastIndexOf('/') + 1);
			return cache[path] = o;
		}
		public static Object Load(string path, Type t) { var o = Load(path); return t.IsInstanceOfType(o) ? o : null; }
		public static T Load<T>(string path) where T : Object => Load(path) as T;
		public static void UnloadUnusedAssets() { }
		public static void UnloadAsset(Object o) { }
	}

	public class WWWForm { public Dictionary<string, string> fields = new Dictionary<string, string>(); public void AddField(string k, string v) => fields[k] = v; public void AddField(string k, int v) => fields[k] = v.ToString(); }
	public class WWW : IDisposable
	{
		public static List<string> Requests = new List<string>();
		public string url;
		public WWW(string url) { this.url = url; Requests.Add(url); }
		public WWW(string url, WWWForm form) : this(url) { }
		public WWW(string url, byte[] data) : this(url) { }
		public bool isDone => true;
		public float progress => 1;
		public string error => "no network";
		public string text => "";
		public byte[] bytes => new byte[0];
		public Texture2D texture => new Texture2D(8, 8);
		public void Dispose() { }
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "0000000000000000";
		public static string deviceModel => "Stand-in";
		public static string deviceName => "Stand-in";
		public static string operatingSystem => "Android OS";
		public static int systemMemorySize => 1024;
		public static int graphicsMemorySize => 256;
		public static DeviceType deviceType => DeviceType.Handheld;
	}

	public class AndroidJavaObject : IDisposable
	{
		public string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string method, params object[] args) { }
		public T Call<T>(string method, params object[] args) => Plain<T>();
		public void CallStatic(string method, params object[] args) { }
		public T CallStatic<T>(string method, params object[] args) => Plain<T>();
		public T Get<T>(string field) => Plain<T>();
		public void Set<T>(string field, T v) { }
		public T GetStatic<T>(string field) => Plain<T>();
		public void SetStatic<T>(string field, T v) { }
		static T Plain<T>() => typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject("plain") : typeof(T) == typeof(string) ? (T)(object)"" : default(T);
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static Color ambientLight { get; set; }
	}
	public static class QualitySettings
	{
		static int level;
		public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static void SetQualityLevel(int i) => level = i;
		public static void SetQualityLevel(int i, bool applyExpensive) => level = i;
		public static int GetQualityLevel() => level;
		public static int antiAliasing { get; set; }
		public static int vSyncCount { get; set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		public static int NameToLayer(string n) => n == "Default" ? 0 : n == "Ignore Raycast" ? 2 : -1;
		public static string LayerToName(int l) => l == 0 ? "Default" : "";
	}
}
