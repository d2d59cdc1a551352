// Stand-in for the Unity engine: the player loop, scene roots and life-cycle calls; how the host drives the stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string BundleFolder;
		public static string ResourcesFolder;
		public static Action<string> SceneLoader;
		public static RuntimePlatform Platform = RuntimePlatform.WindowsPlayer;
		public static float FrameTime = 0.05f;
		public static int FrameCount;
		public static bool QuitRequested;
		public static bool MouseDown;
		public static Vector3 MousePosition;
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static IEnumerable<GameObject> Roots { get { return roots.Where(g => !g.destroyed).ToArray(); } }

		internal class Invocation { public MonoBehaviour target; public string method; public float next, rate; }
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static int loadFrame = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<string> reported = new HashSet<string>();
		static Dictionary<string, Type> named = new Dictionary<string, Type>();

		internal static void AddRoot(GameObject g) { g.sceneRoot = true; roots.Add(g); }

		internal static List<GameObject> AllObjects()
		{
			var l = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) Walk(r, l);
			return l;
		}
		static void Walk(GameObject g, List<GameObject> l)
		{
			if (g.destroyed) return;
			l.Add(g);
			foreach (Transform c in g.transform.children) Walk(c.gameObject, l);
		}
		/// <summary>
		/// Children of an inactive object are still walked, so their components run, unlike Unity,
		/// where an inactive parent stops them.
		/// </summary>
		static IEnumerable<Component> Live()
		{
			foreach (GameObject g in AllObjects())
				if (g.activeSelf) foreach (Component c in g.comps.ToArray()) if (!c.destroyed) yield return c;
		}
		internal static List<Collider> Colliders() { return Live().OfType<Collider>().Where(c => c.enabled).ToList(); }

		internal static Type TypeNamed(string name)
		{
			if (!named.TryGetValue(name, out Type t)) named[name] = t = typeof(Engine).Assembly.GetTypes().FirstOrDefault(k => k.Name == name);
			return t;
		}

		static MethodInfo Method(Type t, string name, int n)
		{
			if (methods.TryGetValue((t, name, n), out MethodInfo m)) return m;
			for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				m = k.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == n && !x.IsGenericMethodDefinition);
			return methods[(t, name, n)] = m;
		}

		internal static bool Call(Component c, string name, object[] args)
		{
			int n = args == null ? 0 : args.Length;
			MethodInfo m = Method(c.GetType(), name, n) ?? (n > 0 ? Method(c.GetType(), name, 0) : null);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (Exception e)
			{
				Exception x = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				string where = c.GetType().Name + "." + name;
				Debug.LogError("Exception in " + where + " (" + c.name + "): " + (reported.Add(where) ? x.ToString() : x.GetType().Name + ": " + x.Message));
			}
			return true;
		}

		static void Each(string name, Func<MonoBehaviour, bool> when)
		{
			foreach (Component c in Live())
				if (c is MonoBehaviour b && b.isOn && !b.destroyed && b.gameObject.activeSelf && when(b)) Call(b, name, null);
		}

		/// <summary>
		/// Runs at once within the call; Unity's LoadLevel finishes only after the current frame.
		/// </summary>
		internal static void Load(string name, bool additive)
		{
			loadFrame = FrameCount;
			if (!additive)
			{
				foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g);
				Application.loadedLevelName = name;
			}
			SceneLoader?.Invoke(name);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
				foreach (Component c in g.comps) Kill(c);
				g.transform.SetParentRaw(null);
				g.destroyed = true;
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c) { Kill(c); c.gameObject.comps.Remove(c); }
			else o.destroyed = true;
		}
		/// <summary>
		/// Only OnDisable is sent; Unity also sends OnDestroy.
		/// </summary>
		static void Kill(Component c)
		{
			if (c.isOn) { c.isOn = false; Call(c, "OnDisable", null); }
			c.destroyed = true;
		}

		static void Triggers()
		{
			List<Collider> cols = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					// Unity also needs a Rigidbody on one of the pair; here overlapping bounds and
					// one trigger suffice.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds))
						now.Add(a.id < b.id ? (a, b) : (b, a));
				}
			foreach (var p in now) Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching)
				if (!now.Contains(p) && cols.Contains(p.Item1) && cols.Contains(p.Item2)) Touch(p, "OnTriggerExit");
			touching = now;
		}
		static void Touch((Collider a, Collider b) p, string msg)
		{
			foreach (Component c in p.a.gameObject.comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) Call(c, msg, new object[] { p.b });
			foreach (Component c in p.b.gameObject.comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) Call(c, msg, new object[] { p.a });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (!i.target.gameObject.Running) continue;
				for (int k = 0; k < 10 && Time.time >= i.next - 1e-4f && invokes.Contains(i); k++)
				{
					Call(i.target, i.method, null);
					if (i.rate <= 0) { invokes.Remove(i); break; }
					i.next += i.rate;
				}
			}
		}

		public static void Frame()
		{
			FrameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			Each("Start", b => { if (b.started) return false; b.started = true; return true; });
			Triggers();
			Each("Update", b => b.started);
			RunInvokes();
			foreach (Component c in Live()) c.Tick(Time.deltaTime);
			Each("LateUpdate", b => b.started);
			// Called once per frame; Unity calls OnGUI once for each GUI event, several times a
			// frame.
			Each("OnGUI", b => b.started);
			while (doomed.Count > 0)
			{
				Object[] d = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in d) DestroyNow(o);
			}
			Input.prevMouse = MouseDown;
			Input.prevKeys = new HashSet<KeyCode>(KeysDown);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			roots.Clear(); doomed.Clear(); invokes.Clear(); touching.Clear();
			PlayerPrefs.DeleteAll(); Resources.cache.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			FrameCount = 0; loadFrame = -1; QuitRequested = false;
			MouseDown = false; KeysDown.Clear(); Input.prevMouse = false; Input.prevKeys.Clear();
			Application.loadedLevelName = ""; Social.SignedInUser = null; Random.rng = new System.Random(1);
		}
	}
}
