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
		public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = Math.Max(0, value); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 here, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width => 960;
		public static int height => 640;
		public static bool showCursor { get; set; } = true;
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		public static void Quit() { Engine.QuitRequested = true; }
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
		/// <summary>
		/// Every set rewrites the whole file at once here, while Unity keeps changes in memory
		/// until Save is called or the application quits.
		/// </summary>
		static void Set(string k, object v) { values[k] = v; Save(); }
		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Esc(kv.Key) + "\t" + Esc(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
		public static void SetInt(string k, int v) => Set(k, v);
		public static void SetString(string k, string v) => Set(k, v ?? "");
		public static int GetInt(string k) => GetInt(k, 0);
		public static int GetInt(string k, int d) => values.TryGetValue(k, out var v) && v is int i ? i : d;
		public static bool HasKey(string k) => values.ContainsKey(k);
	}

	public static class Debug
	{
		public static void Log(object m) => Engine.Print(m?.ToString() ?? "Null");
		/// <summary>
		/// Warnings and errors go out as plain log lines here, without the severity Unity gives
		/// them.
		/// </summary>
		public static void LogWarning(object m) => Log(m);
		public static void LogError(object m) => Log(m);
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
		public static void UnloadUnusedAssets() { }
	}

	public class WWW : IDisposable
	{
		public static List<string> Requests = new List<string>();
		public string url;
		public WWW(string url) { this.url = url; Requests.Add(url); }
		public void Dispose() { }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "0000000000000000";
	}

	public class AndroidJavaObject : IDisposable
	{
		public string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public T GetStatic<T>(string field) => Plain<T>();
		static T Plain<T>() => typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject("plain") : typeof(T) == typeof(string) ? (T)(object)"" : default(T);
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}
	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int i) => level = i;
	}
}
