// Stand-in for the Unity engine: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class StandInAttribute : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	/// <summary>
	/// The type argument is dropped, so this attribute has no effect in this stub; in Unity, adding
	/// a script that carries it also adds the required component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } }

	public class Object
	{
		internal bool destroyed;
		internal int id = ++nextId;
		static int nextId;
		string mName = "";
		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object o) { if (!Dead(o)) Engine.doomed.Add(o); }
		/// <summary>
		/// The delay t is ignored and the object is queued for destruction at once, whereas Unity
		/// destroys it only after t seconds.
		/// </summary>
		public static void Destroy(Object o, float t) { Destroy(o); }
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o is Component c ? c.gameObject : o as GameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object o)
		{
			if (Dead(o)) throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject g = o is Component c ? c.gameObject : o as GameObject;
			if (g == null) { Object copy = (Object)o.MemberwiseClone(); copy.id = ++nextId; return copy; }
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(g, null, map);
			root.name = g.name + "(Clone)";
			root.transform.localPosition = g.transform.position;
			root.transform.localRotation = g.transform.rotation;
			foreach (Object k in map.Values)
				if (k is Component comp && !(k is Transform))
					for (Type t = comp.GetType(); t != typeof(Object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							if (f.GetValue(comp) is object v && (v is Object || v is Array || v is IList && f.FieldType.IsGenericType))
								f.SetValue(comp, Remap(v, map));
			Engine.AddRoot(root);
			root.Refresh();
			return map[o];
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object u) return map.TryGetValue(u, out Object n) ? n : u;
			IList src = (IList)v, copy = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType());
			for (int i = 0; i < src.Count; i++)
			{
				object e = src[i] is Object x && map.TryGetValue(x, out Object n) ? n : src[i];
				if (copy is Array) copy[i] = e; else copy.Add(e);
			}
			return copy;
		}

		public static Object Instantiate(Object o, Vector3 pos, Quaternion rot)
		{
			Object r = Instantiate(o);
			Transform t = r is Component c ? c.transform : ((GameObject)r).transform;
			t.position = pos; t.rotation = rot;
			return r;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, parent, false);
			g.activeSelf = src.activeSelf; g.layer = src.layer; g.tag = src.tag;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				var n = (Component)c.MemberwiseClone();
				n.awoken = n.started = n.isOn = false; n.id = ++nextId;
				n.go = g; g.comps.Add(n); map[c] = n;
			}
			foreach (Transform ch in src.transform.children.ToArray()) CloneTree(ch.gameObject, g.transform, map);
			return g;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool activeSelf = true, keep, sceneRoot;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, null, true) { }
		internal GameObject(string name, Transform parent, bool scene)
		{
			this.name = name;
			comps.Add(new Transform { go = this });
			if (parent != null) transform.SetParentRaw(parent);
			else if (scene) Engine.AddRoot(this);
		}

		public Transform transform { get { return (Transform)comps[0]; } }
		public GameObject gameObject { get { return this; } }
		internal bool InScene { get { GameObject r = transform.root.gameObject; return r.sceneRoot && !destroyed; } }
		internal bool Running { get { return activeSelf && InScene; } }

		public bool active
		{
			get { return activeSelf; }
			set { if (activeSelf != value) { activeSelf = value; Refresh(); } }
		}
		public void SetActiveRecursively(bool on)
		{
			activeSelf = on;
			foreach (Transform c in transform.children.ToArray()) c.gameObject.SetActiveRecursively(on);
			Refresh();
		}
		internal void Refresh()
		{
			foreach (Component c in comps.ToArray()) c.Refresh();
			foreach (Transform c in transform.children.ToArray()) c.gameObject.Refresh();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		static Type Concrete(Type t)
		{
			if (t == typeof(Collider)) return typeof(BoxCollider);
			if (t == typeof(Renderer)) return typeof(MeshRenderer);
			if (t.IsAbstract || !typeof(Component).IsAssignableFrom(t) || t == typeof(Transform) || t == typeof(Component)) return null;
			if (t.Namespace == "UnityEngine") return typeof(Behaviour).IsAssignableFrom(t) && t.Name.EndsWith("Behaviour") ? null : t;
			return t.IsDefined(typeof(StandInAttribute), false) ? t : null;
		}
		public Component GetComponent(Type t)
		{
			foreach (Component c in comps) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			// When no live component matches, a concrete type is added and returned instead of
			// null: Collider gives a BoxCollider, Renderer gives a MeshRenderer. Unity's
			// GetComponent returns null in that case and never adds a component.
			Type k = destroyed ? null : Concrete(t);
			return k == null ? null : AddComponent(k);
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return comps.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>()
		{
			var l = new List<T>(GetComponents<T>());
			foreach (Transform c in transform.children) if (c.gameObject.activeSelf) l.AddRange(c.gameObject.GetComponentsInChildren<T>());
			return l.ToArray();
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (c.GetType().Name == type && !c.destroyed) return c;
			Type t = Engine.TypeNamed(type);
			return t == null ? null : GetComponent(t);
		}
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this; comps.Add(c);
			c.Refresh();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object arg) { SendMessage(method, arg, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions o) { SendMessage(method, null, o); }
		public void SendMessage(string method, object arg, SendMessageOptions o)
		{
			if (!activeSelf || destroyed) return;
			bool got = false;
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour && !c.destroyed) got |= Engine.Call(c, method, arg == null ? null : new[] { arg });
			if (!got && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}

		/// <summary>
		/// If no object has the first name in the path, a new root GameObject with that name is
		/// created and returned. An inactive match is still returned when no active one exists.
		/// Unity's GameObject.Find returns null in both cases.
		/// </summary>
		public static GameObject Find(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool top = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			GameObject best = null;
			foreach (GameObject g in Engine.AllObjects())
				if (g.name == parts[0] && (!top || g.transform.parent == null) && (best == null || !best.activeSelf && g.activeSelf)) best = g;
			if (best == null) best = new GameObject(parts[0]);
			return parts.Length == 1 ? best : best.transform.Find(string.Join("/", parts, 1, parts.Length - 1)).gameObject;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, isOn;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public Component GetComponent(string t) { return go.GetComponent(t); }
		public void SendMessage(string m) { go.SendMessage(m); }
		public void SendMessage(string m, object arg) { go.SendMessage(m, arg); }
		public void SendMessage(string m, SendMessageOptions o) { go.SendMessage(m, o); }
		public void SendMessage(string m, object arg, SendMessageOptions o) { go.SendMessage(m, arg, o); }

		internal virtual bool Enabled { get { return true; } }
		internal virtual void Tick(float dt) { }
		internal void Refresh()
		{
			if (!(this is MonoBehaviour) || destroyed) return;
			if (go.Running && !awoken) { awoken = true; Engine.Call(this, "Awake", null); }
			bool on = go.Running && Enabled && !destroyed;
			if (on != isOn) { isOn = on; Engine.Call(this, on ? "OnEnable" : "OnDisable", null); }
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled { get { return mEnabled; } set { if (mEnabled != value) { mEnabled = value; Refresh(); } } }
		internal override bool Enabled { get { return mEnabled; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void InvokeRepeating(string method, float time, float rate) { Engine.invokes.Add(new Engine.Invocation { target = this, method = method, next = Time.time + time, rate = rate }); }
		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = method, next = Time.time + time, rate = -1 }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == (object)this); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == method); }
		public static void print(object o) { Debug.Log(o); }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (ReferenceEquals(value, mParent)) return;
				Vector3 p = position, s = lossyScale; Quaternion r = rotation;
				bool was = go.InScene;
				SetParentRaw(value);
				if (value == null && !go.sceneRoot) Engine.AddRoot(go);
				position = p; rotation = r;
				Vector3 ps = mParent == null ? Vector3.one : mParent.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				if (was != go.InScene) go.Refresh();
			}
		}
		internal void SetParentRaw(Transform p)
		{
			if (mParent != null) mParent.children.Remove(this);
			else if (go.sceneRoot) { Engine.roots.Remove(go); go.sceneRoot = false; }
			mParent = p;
			if (p != null) p.children.Add(this);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { Transform t = this; while (t.mParent != null) t = t.mParent; return t; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public Transform FindChild(string path) { return Find(path); }
		/// <summary>
		/// Each missing segment of the path gets a new child GameObject, so this never returns
		/// null, unlike Unity's Transform.Find, which returns null when no child matches.
		/// </summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform hit = null;
				foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { hit = c; break; }
				t = hit ?? new GameObject(part, t, false).transform;
			}
			return t;
		}

		public Vector3 lossyScale { get { Vector3 s = mParent == null ? Vector3.one : mParent.lossyScale; return Vector3.Scale(s, localScale); } }
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space s) { position += s == Space.Self ? rotation * v : v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space s) { Translate(new Vector3(x, y, z), s); }
		public void Rotate(Vector3 e) { Rotate(e, Space.Self); }
		public void Rotate(Vector3 e, Space s)
		{
			if (s == Space.Self) localRotation = localRotation * Quaternion.Euler(e);
			else rotation = Quaternion.Euler(e) * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space s) { Rotate(new Vector3(x, y, z), s); }
	}
}
