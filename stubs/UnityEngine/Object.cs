// Stand-in for the game engine (no rendering, no sound device, no network): objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }
		public int GetInstanceID() => id;
		public override string ToString() => name + " (UnityEngine." + GetType().Name + ")";
		public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
		public override int GetHashCode() => id;
		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		public static void Destroy(Object o) => Destroy(o, 0);
		public static void Destroy(Object o, float t)
		{
			if (Dead(o)) return;
			// Outside a frame, a zero-delay destroy happens at once here, while Unity always puts
			// Destroy off until the end of the current frame.
			if (t > 0) Engine.delayedDestroys.Add((Engine.time + t, o));
			else if (Engine.inFrame) { if (!Engine.pendingDestroys.Contains(o)) Engine.pendingDestroys.Add(o); }
			else DestroyImmediate(o);
		}
		public static void DestroyImmediate(Object o) => DestroyImmediate(o, false);
		/// <summary>
		/// allowAssets is ignored here, so assets are destroyed without it, unlike Unity, which
		/// refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object o, bool allowAssets)
		{
			if (Dead(o)) return;
			// A Transform passed here destroys its whole game object, while Unity refuses to
			// destroy a Transform on its own and logs an error.
			if (o is GameObject g) g.Kill();
			else if (o is Transform tr) tr.gameObject.Kill();
			else if (o is Component c) c.Kill();
			else o.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
		public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
		public static Object[] FindObjectsOfType(Type t)
		{
			if (typeof(GameObject).IsAssignableFrom(t)) return Engine.gameObjects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray();
			return Engine.gameObjects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keep, asset;
		Transform _transform;
		public string tag = "Untagged";
		public int layer;
		public GameObject(string name) { this.name = name; asset = Engine.buildingAsset; if (!asset) Engine.gameObjects.Add(this); _transform = AddComponentRaw<Transform>(); }
		public Transform transform => _transform;
		public bool activeInHierarchy => activeSelfFlag && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool v)
		{
			if (activeSelfFlag == v) return;
			activeSelfFlag = v;
			Engine.RefreshTree(this);
		}

		internal T AddComponentRaw<T>() where T : Component, new() => (T)AddRaw(typeof(T));
		internal Component AddRaw(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this; c.name = name;
			components.Add(c);
			if (!asset) Engine.components.Add(c);
			return c;
		}
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var r in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 }) if (r != null && GetComponent(r) == null) AddComponent(r);
			var c = AddRaw(t);
			c.OnAdded();
			if (!asset && !Engine.loading) Engine.Refresh(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component[] GetComponents(Type t) => components.Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
		public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();

		public static GameObject Find(string path)
		{
			if (path == null) return null;
			var parts = path.Trim('/').Split('/');
			foreach (var g in Engine.gameObjects.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				var t = g.transform; bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
				if (ok && (!path.StartsWith("/") || t.parent == null)) return g;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that was never defined just gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.gameObjects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();

		internal void Kill()
		{
			if (destroyed) return;
			foreach (Transform ch in _transform.children.ToList()) ch.gameObject.Kill();
			bool was = activeInHierarchy;
			activeSelfFlag = false;
			if (was) Engine.RefreshTree(this);
			foreach (var c in components.ToList()) c.Kill(true);
			destroyed = true;
			_transform.parent?.children.RemoveAll(x => ReferenceEquals(x, _transform));
			Engine.gameObjects.RemoveAll(x => ReferenceEquals(x, this));
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name ?? base.name; set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		internal virtual void OnAdded() { }
		internal virtual void CopyFrom(Component src) { }
		internal virtual void Kill(bool withObject = false)
		{
			if (destroyed) return;
			if (this is Transform && !withObject) return;
			if (this is MonoBehaviour mb) { if (mb.enabledState) { mb.enabledState = false; Engine.Call(mb, "OnDisable"); } if (mb.awoken) Engine.Call(mb, "OnDestroy"); mb.StopAllCoroutines(); mb.CancelInvoke(); }
			destroyed = true;
			go.components.RemoveAll(x => ReferenceEquals(x, this));
			Engine.components.RemoveAll(x => ReferenceEquals(x, this));
		}
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Renderer renderer => go.renderer;
		public Animation animation => go.animation;
		public Rigidbody rigidbody => go.rigidbody;
		public Collider collider => go.collider;
		public GUIText guiText => go.guiText;
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled { get => _enabled; set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour mb && !go.asset) Engine.Refresh(mb); } }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner; internal string method; internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done; internal double resumeAt; internal int steppedFrame = -1; internal Coroutine waitFor;
		internal void Step()
		{
			steppedFrame = Engine.frameCount; waitFor = null; resumeAt = 0;
			while (!done)
			{
				if (owner.destroyed) { done = true; return; }
				var top = stack.Peek(); bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Engine.LogException(e, owner, method); done = true; return; }
				if (done) return;
				if (!moved) { stack.Pop(); if (stack.Count == 0) { done = true; foreach (var wc in Engine.coroutines.Where(x => x.waitFor == this && !x.done).ToList()) wc.Step(); } continue; }
				var y = top.Current;
				if (y is IEnumerator ie) { stack.Push(ie); continue; }
				if (y is WaitForSeconds w) resumeAt = Engine.time + w.seconds;
				else if (y is Coroutine c) waitFor = c;
				return;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledState;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		public bool useGUILayout = true;
		public static void print(object m) => Debug.Log(m);
		public Coroutine StartCoroutine(IEnumerator routine) => StartCo(routine, Engine.CoroutineName(routine));
		internal Coroutine StartCo(IEnumerator routine, string method)
		{
			if (routine == null) return null;
			var c = new Coroutine { owner = this, method = method };
			c.stack.Push(routine);
			if (go.asset || !go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return c; }
			coroutines.Add(c); Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(string method) { foreach (var c in coroutines.Where(c => c.method == method).ToList()) Stop(c); }
		void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }
		public void StopAllCoroutines() { foreach (var c in coroutines.ToList()) Stop(c); }
		public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Engine.time + time, rate = -1 });
		public void InvokeRepeating(string method, float time, float rate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Engine.time + time, rate = rate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == method);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion _localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal IEnumerable<Transform> AllDescendants() { yield return this; foreach (var c in children.ToList()) foreach (var d in c.AllDescendants()) yield return d; }
		public Transform parent { get => _parent; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, _parent)) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 sc = lossyScale;
			bool wasActive = go.activeInHierarchy;
			_parent?.children.RemoveAll(x => ReferenceEquals(x, this));
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; Vector3 ps = p == null ? Vector3.one : p.lossyScale; localScale = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z)); }
			if (p != null && go.keep && !p.go.keep) go.keep = false;
			if (wasActive != go.activeInHierarchy) Engine.RefreshTree(go);
		}
		static float Div(float a, float b) => b == 0 ? a : a / b;
		public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Quaternion rotation { get => _parent == null ? _localRotation : _parent.rotation * _localRotation; set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		public Vector3 position { get => _parent == null ? localPosition : _parent.TransformPoint(localPosition); set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		public Vector3 lossyScale { get => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		public Vector3 TransformPoint(Vector3 p) { Vector3 l = localPosition + _localRotation * Vector3.Scale(localScale, p); return _parent == null ? l : _parent.TransformPoint(l); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(_localRotation) * (p - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}

		public void Rotate(Vector3 e) => Rotate(e, Space.Self);
		public void Rotate(Vector3 e, Space s) { var q = Quaternion.Euler(e); if (s == Space.Self) _localRotation = _localRotation * q; else rotation = q * rotation; }
		public void LookAt(Transform t) { if (t != null) LookAt(t.position, Vector3.up); }
		public void LookAt(Vector3 p) => LookAt(p, Vector3.up);
		public void LookAt(Vector3 p, Vector3 up) { var d = p - position; if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, up); }

		internal override void CopyFrom(Component src)
		{
			var s = (Transform)src; localPosition = s.localPosition; _localRotation = s._localRotation; localScale = s.localScale;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		/// <summary>
		/// Only the one-type constructor exists here; Unity also takes two or three types, which
		/// would fill m_Type1 and m_Type2, the fields AddComponent reads.
		/// </summary>
		public RequireComponent(Type t) { m_Type0 = t; }
	}
	public class SerializeField : Attribute { }
}
