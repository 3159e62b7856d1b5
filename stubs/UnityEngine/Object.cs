// Stand-in for the game engine (no rendering, no sound device, no network): objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, NotEditable = 8, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }
		public HideFlags hideFlags;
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
			if (t > 0) Engine.delayedDestroys.Add((Engine.time + t, o));
			else if (Engine.inFrame) { if (!Engine.pendingDestroys.Contains(o)) Engine.pendingDestroys.Add(o); }
			else DestroyImmediate(o);
		}
		public static void DestroyObject(Object o) => Destroy(o, 0);
		public static void DestroyObject(Object o, float t) => Destroy(o, t);
		public static void DestroyImmediate(Object o) => DestroyImmediate(o, false);
		public static void DestroyImmediate(Object o, bool allowAssets)
		{
			if (Dead(o)) return;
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
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation);
		public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type t)
		{
			if (typeof(GameObject).IsAssignableFrom(t)) return Engine.gameObjects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray();
			return Engine.gameObjects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keep, asset;
		Transform _transform;
		public string tag = "Untagged";
		public int layer;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) { this.name = name; asset = Engine.buildingAsset; if (!asset) Engine.gameObjects.Add(this); _transform = AddComponentRaw<Transform>(); }
		public GameObject(string name, params Type[] types) : this(name) { foreach (var t in types) AddComponent(t); }
		public Transform transform => _transform;
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => activeSelfFlag && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public bool isStatic;
		public void SetActive(bool v)
		{
			if (activeSelfFlag == v) return;
			activeSelfFlag = v;
			Engine.RefreshTree(this);
		}
		public void SetActiveRecursively(bool v) { foreach (Transform t in _transform.AllDescendants()) t.gameObject.activeSelfFlag = v; activeSelfFlag = !v; SetActive(v); }
		public bool CompareTag(string t) => tag == t;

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
		public Component AddComponent(string className) => AddComponent(Engine.FindType(className));
		public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) { var t = Engine.FindType(type); return t == null ? null : GetComponent(t); }
		public Component[] GetComponents(Type t) => components.Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
		public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
		public Component GetComponentInChildren(Type t) => _transform.AllDescendants().Where(x => x.gameObject.activeInHierarchy).Select(x => x.gameObject.GetComponent(t)).FirstOrDefault(c => c != null);
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => _transform.AllDescendants().Where(x => includeInactive || x.gameObject.activeInHierarchy).SelectMany(x => x.gameObject.GetComponents(t)).ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public T GetComponentInParent<T>() { for (var x = _transform; x != null; x = x.parent) { var c = x.gameObject.GetComponent(typeof(T)); if (c != null) return (T)(object)c; } return default(T); }

		public void SendMessage(string m) => SendMessage(m, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string m, object v) => SendMessage(m, v, SendMessageOptions.RequireReceiver);
		public void SendMessage(string m, SendMessageOptions o) => SendMessage(m, null, o);
		public void SendMessage(string m, object v, SendMessageOptions o)
		{
			if (!Engine.Message(this, m, v, true) && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + m + " has no receiver!");
		}
		public void SendMessageUpwards(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { for (var t = _transform; t != null; t = t.parent) Engine.Message(t.gameObject, m, v, true); }
		public void BroadcastMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { foreach (var t in _transform.AllDescendants().ToList()) if (t.gameObject.activeInHierarchy) Engine.Message(t.gameObject, m, v, true); }

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();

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
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.gameObjects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var g = new GameObject(type.ToString());
			g.AddComponent<MeshRenderer>();
			if (type == PrimitiveType.Sphere) g.AddComponent<SphereCollider>(); else if (type == PrimitiveType.Capsule) g.AddComponent<CapsuleCollider>(); else g.AddComponent<BoxCollider>();
			return g;
		}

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
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name ?? base.name; set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;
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
		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string t) => go.GetComponent(t);
		public Component[] GetComponents(Type t) => go.GetComponents(t);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Component GetComponentInChildren(Type t) => go.GetComponentInChildren(t);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public Component[] GetComponentsInChildren(Type t, bool inactive = false) => go.GetComponentsInChildren(t, inactive);
		public T[] GetComponentsInChildren<T>(bool inactive = false) => go.GetComponentsInChildren<T>(inactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public void SendMessage(string m) => go.SendMessage(m);
		public void SendMessage(string m, object v) => go.SendMessage(m, v);
		public void SendMessage(string m, object v, SendMessageOptions o) => go.SendMessage(m, v, o);
		public void SendMessage(string m, SendMessageOptions o) => go.SendMessage(m, o);
		public void BroadcastMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(m, v, o);
		public Renderer renderer => go.renderer;
		public Animation animation => go.animation;
		public Rigidbody rigidbody => go.rigidbody;
		public Collider collider => go.collider;
		public GUIText guiText => go.guiText;
		public AudioSource audio => go.audio;
		public Camera camera => go.camera;
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled { get => _enabled; set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour mb && !go.asset) Engine.Refresh(mb); } }
		public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }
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
		public Coroutine StartCoroutine(string method) => StartCoroutine(method, null);
		public Coroutine StartCoroutine(string method, object value)
		{
			var m = Engine.FindMethod(GetType(), method);
			if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
			var r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
			return r == null ? null : StartCo(r, method);
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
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
		public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.Where(c => c.stack.Contains(routine)).ToList()) Stop(c); }
		public void StopCoroutine(Coroutine c) { if (c != null) Stop(c); }
		void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }
		public void StopAllCoroutines() { foreach (var c in coroutines.ToList()) Stop(c); }
		public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Engine.time + time, rate = -1 });
		public void InvokeRepeating(string method, float time, float rate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Engine.time + time, rate = rate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == method);
		public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this);
		public bool IsInvoking(string method) => Engine.invokes.Any(i => i.owner == this && i.method == method);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion _localRotation = Quaternion.identity;
		public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
		public Vector3 localScale = Vector3.one;
		internal IEnumerable<Transform> AllDescendants() { yield return this; foreach (var c in children.ToList()) foreach (var d in c.AllDescendants()) yield return d; }
		public Transform parent { get => _parent; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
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
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t._parent) if (t == p) return true; return false; }
		public void DetachChildren() { foreach (var c in children.ToList()) c.parent = null; }
		public int GetSiblingIndex() => _parent == null ? 0 : _parent.children.IndexOf(this);
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/')) { t = t.children.FirstOrDefault(c => c.name == part); if (t == null) return null; }
			return t;
		}
		public Transform FindChild(string path) => Find(path);

		public Quaternion rotation { get => _parent == null ? _localRotation : _parent.rotation * _localRotation; set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		public Vector3 position { get => _parent == null ? localPosition : _parent.TransformPoint(localPosition); set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		public Vector3 lossyScale { get => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
		public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
		public Matrix4x4 localToWorldMatrix => _parent == null ? Matrix4x4.TRS(localPosition, _localRotation, localScale) : _parent.localToWorldMatrix * Matrix4x4.TRS(localPosition, _localRotation, localScale);
		public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

		public Vector3 TransformPoint(Vector3 p) { Vector3 l = localPosition + _localRotation * Vector3.Scale(localScale, p); return _parent == null ? l : _parent.TransformPoint(l); }
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(_localRotation) * (p - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
		public Vector3 InverseTransformDirection(float x, float y, float z) => InverseTransformDirection(new Vector3(x, y, z));
		public Vector3 TransformVector(Vector3 v) => TransformPoint(v) - TransformPoint(Vector3.zero);

		public void Translate(Vector3 t) => Translate(t, Space.Self);
		public void Translate(Vector3 t, Space s) { position += s == Space.World ? t : TransformDirection(t); }
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(float x, float y, float z, Space s) => Translate(new Vector3(x, y, z), s);
		public void Translate(Vector3 t, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(t) : t; }
		public void Translate(float x, float y, float z, Transform relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 e) => Rotate(e, Space.Self);
		public void Rotate(Vector3 e, Space s) { var q = Quaternion.Euler(e); if (s == Space.Self) _localRotation = _localRotation * q; else rotation = q * rotation; }
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(float x, float y, float z, Space s) => Rotate(new Vector3(x, y, z), s);
		public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
		public void Rotate(Vector3 axis, float angle, Space s) { if (s == Space.Self) _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis); else rotation = Quaternion.AngleAxis(angle, axis) * rotation; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) { var q = Quaternion.AngleAxis(angle, axis); position = point + q * (position - point); rotation = q * rotation; }
		public void LookAt(Transform t) { if (t != null) LookAt(t.position, Vector3.up); }
		public void LookAt(Transform t, Vector3 up) { if (t != null) LookAt(t.position, up); }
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
		public RequireComponent(Type t) { m_Type0 = t; }
		public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
		public RequireComponent(Type t, Type t1, Type t2) { m_Type0 = t; m_Type1 = t1; m_Type2 = t2; }
	}
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string s) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string s) { } }
	public class ContextMenu : Attribute { public ContextMenu(string s) { } }
}
