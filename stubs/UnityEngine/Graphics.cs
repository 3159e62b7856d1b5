// Stand-in for the game engine (no rendering, no sound device, no network): textures, materials, renderers, cameras, animation timing and audio play state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; } = 64;
		public virtual int height { get; set; } = 64;
	}
	public class Texture2D : Texture
	{
		internal static Texture2D missing => new Texture2D(0, 0) { name = "(null)" };
		public Texture2D(int w, int h) { width = w; height = h; }
	}
	public class Shader : Object { }
	public class Material : Object
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Material() { }
		public Material(Material src) { if (src != null) { name = src.name; shader = src.shader; props = new Dictionary<string, object>(src.props); } }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		T Get<T>(string k, T d) => props.TryGetValue(k, out var v) && v is T t ? t : d;
		public Color GetColor(string n) => Get(n + ":c", Color.white);
		public void SetColor(string n, Color c) => props[n + ":c"] = c;
		public Texture GetTexture(string n) { var t = Get<Texture>(n + ":t", null); return t ? t : null; }
		public void SetTexture(string n, Texture t) => props[n + ":t"] = t;
		public void SetTextureOffset(string n, Vector2 v) => props[n + ":o"] = v;
		public void SetTextureScale(string n, Vector2 v) => props[n + ":s"] = v;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };
		public Material material { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		internal override void CopyFrom(Component src) { mats = ((Renderer)src).mats.Select(m => m == null ? null : new Material(m)).ToArray(); }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 1; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		public float pixelWidth => pixelRect.width;
		public float pixelHeight => pixelRect.height;
		public float aspect => pixelHeight > 0 ? pixelWidth / pixelHeight : 1.5f;
		public static Camera main => Engine.components.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");
		public static Camera mainCamera => main;
		// Half extents of the view plane at distance 1 (perspective) or the half size (orthographic).
		Vector2 Half() { float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); return new Vector2(h * aspect, h); }
		Vector2 ToNdc(Vector3 s) { var r = pixelRect; return new Vector2((s.x - r.x) / r.width * 2 - 1, (s.y - r.y) / r.height * 2 - 1); }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position); var h = Half(); var r = pixelRect;
			float d = orthographic ? 1 : l.z;
			if (Mathf.Abs(d) < 1e-6f) d = 1e-6f;
			return new Vector3(r.x + (l.x / d / h.x + 1) / 2 * r.width, r.y + (l.y / d / h.y + 1) / 2 * r.height, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			var n = ToNdc(s); var h = Half(); float d = orthographic ? 1 : s.z;
			return transform.position + transform.rotation * new Vector3(n.x * h.x * d, n.y * h.y * d, s.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			var n = ToNdc(s); var h = Half();
			if (orthographic) return new Ray(transform.position + transform.rotation * new Vector3(n.x * h.x, n.y * h.y, 0), transform.forward);
			return new Ray(transform.position, transform.rotation * new Vector3(n.x * h.x, n.y * h.y, 1));
		}
	}

	public enum WrapMode { Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0 }
	public class AnimationClip : Object
	{
		public float length { get; set; } = 1;
		public WrapMode wrapMode;
	}
	public class AnimationState
	{
		public string name; public AnimationClip clip;
		public float speed = 1, weight, time;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;
		public float length => clip != null ? clip.length : 0;
		public float normalizedTime { get => length > 0 ? time / length : 1; set => time = value * length; }
	}
	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();
		internal bool wasOn;
		AnimationClip _clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationClip clip { get => _clip; set { _clip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); } }
		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
		public bool isPlaying => states.Any(s => s.enabled);
		public IEnumerator GetEnumerator() => states.ToList().GetEnumerator();
		public void AddClip(AnimationClip c, string name)
		{
			if (c == null) return;
			var s = this[name];
			if (s == null) states.Add(s = new AnimationState { name = name });
			s.clip = c; s.wrapMode = c.wrapMode;
		}
		static HashSet<string> warned = new HashSet<string>();
		AnimationState Find(string name)
		{
			var s = this[name];
			if (s == null && warned.Add(gameObject.name + "/" + name)) Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found! (" + gameObject.name + ")");
			return s;
		}
		public bool Play() => _clip != null && Play(_clip.name);
		public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
		public bool Play(string name, PlayMode mode)
		{
			var s = Find(name); if (s == null) return false;
			// Every other state is stopped and rewound whatever its layer, whereas Unity's
			// StopSameLayer stops only states on the same layer.
			foreach (var o in states) if (o != s) { o.enabled = false; o.time = 0; }
			if (!s.enabled) { s.enabled = true; if (s.speed < 0 && s.time <= 0) s.time = s.length; }
			s.weight = 1;
			return true;
		}
		/// <summary>
		/// The clip switches at once with no blending, whereas Unity fades weights over a short
		/// time.
		/// </summary>
		public void CrossFade(string name) => Play(name);
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (var s in states.Where(s => s.enabled).ToList())
			{
				s.time += dt * s.speed;
				var wm = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				// PingPong wraps forward like Loop here instead of running back and forth as in
				// Unity, so a 1 second clip at time 1.2 is at 0.2, not 0.8.
				if (wm == WrapMode.Loop || wm == WrapMode.PingPong) { if (s.length > 0) s.time = Mathf.Repeat(s.time, s.length); }
				else if (wm == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0, s.length);
				else if (s.time >= s.length || s.time < 0) { s.enabled = false; s.time = 0; }
			}
		}
		internal override void CopyFrom(Component src)
		{
			var a = (Animation)src; wasOn = false;
			states = a.states.Select(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed, wrapMode = s.wrapMode, layer = s.layer }).ToList();
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
		public float length { get; set; } = 1;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time;
		public bool loop;
		bool playing;
		public bool isPlaying => playing && clip != null;
		public void Play() { if (clip == null) return; playing = true; time = 0; }
		public void Stop() { playing = false; time = 0; }
		internal void Advance(float dt)
		{
			if (!playing || clip == null || !enabled || AudioListener.pause) return;
			time += dt * Mathf.Abs(pitch);
			if (time >= clip.length) { if (loop && clip.length > 0) time = Mathf.Repeat(time, clip.length); else { playing = false; time = 0; } }
		}
		internal override void CopyFrom(Component src) { playing = false; time = 0; }
	}
	public class AudioListener : Behaviour { public static bool pause { get; set; } }
}
