// Stand-in for the Unity engine: built-in components and assets (camera, colliders, renderers, animation, audio, GUI, physics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// All projections, rays and screen points below are orthographic whatever this flag says;
		/// Unity goes perspective when it is false.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		Rect Pixels { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect { get { Rect p = Pixels; return p.height == 0 ? 1 : p.width / p.height; } }
		public Matrix4x4 projectionMatrix
		{
			get
			{
				float d = farClipPlane - nearClipPlane;
				return new Matrix4x4 { m00 = 1 / (orthographicSize * aspect), m11 = 1 / orthographicSize, m22 = -2 / d, m23 = -(farClipPlane + nearClipPlane) / d, m33 = 1 };
			}
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Rect px = Pixels;
			Vector3 local = new Vector3(((p.x - px.x) / px.width * 2 - 1) * orthographicSize * aspect, ((p.y - px.y) / px.height * 2 - 1) * orthographicSize, 0);
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * local, r * Vector3.forward);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ScreenPointToRay(p).GetPoint(p.z); }
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Rect px = Pixels;
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(px.x + (l.x / (orthographicSize * aspect) + 1) / 2 * px.width, px.y + (l.y / orthographicSize + 1) / 2 * px.height, l.z);
		}
		/// <summary>
		/// Unity gives the first enabled camera tagged MainCamera, or null; this also takes one
		/// named Main Camera, then any enabled one, else creates one.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject g in Engine.AllObjects())
					if (g.activeSelf)
						foreach (Component c in g.comps)
							if (c is Camera cam && cam.enabled && !cam.destroyed)
							{
								if (g.name == "Main Camera" || g.tag == "MainCamera") return cam;
								if (first == null) first = cam;
							}
				if (first != null) return first;
				var m = new GameObject("Main Camera") { tag = "MainCamera" };
				return m.AddComponent<Camera>();
			}
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Rotation is not applied to the size; Unity's bounds is the world box around the turned
		/// collider.
		/// </summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int w, int h) { width = w; height = h; }
	}

	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public Color color = Color.white;
		public Material() { }
		public Material(Shader s) { }
		public Material(Material m) { mainTexture = m.mainTexture; mainTextureOffset = m.mainTextureOffset; mainTextureScale = m.mainTextureScale; color = m.color; }
	}

	public abstract class Renderer : Component
	{
		public bool enabled = true;
		Material mMat;
		public Material material { get { return mMat ?? (mMat = new Material()); } set { mMat = value; } }
		/// <summary>
		/// Shares one object with material; Unity's material getter gives this renderer its own
		/// copy.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { mMat = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object { public Color[] colors = new Color[0]; public Vector3[] vertices = new Vector3[0]; }
	public class MeshFilter : Component
	{
		Mesh mMesh;
		public Mesh mesh { get { return mMesh ?? (mMesh = new Mesh()); } set { mMesh = value; } }
		public Mesh sharedMesh { get { return mesh; } set { mMesh = value; } }
	}

	public class TextAsset : Object
	{
		public string text = "";
		public TextAsset() { }
		internal TextAsset(string name, string text) { this.name = name; this.text = text; }
		public override string ToString() { return text; }
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		/// <summary>
		/// Makes a state for any name; Unity gives null when the clip is not there, and Play then
		/// returns false.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name ?? "", out AnimationState s)) states[name ?? ""] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
		public bool Play() { return Play(""); }
		public bool Play(string name) { playing = this[name]; playing.time = 0; return true; }
		public void Stop() { if (playing != null) playing.time = 0; playing = null; }
		internal override void Tick(float dt)
		{
			if (playing == null || !enabled) return;
			playing.time += dt * playing.speed;
			WrapMode w = playing.wrapMode == WrapMode.Default ? wrapMode : playing.wrapMode;
			if (playing.time >= playing.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever) Stop();
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1, time;
		public bool loop, playOnAwake = true;
		bool mPlaying;
		public bool isPlaying { get { return mPlaying; } }
		public void Play() { mPlaying = true; time = 0; }
		public void Stop() { mPlaying = false; }
		public void Clear() { time = 0; }
		internal override void Tick(float dt) { if (mPlaying && (time += dt) >= duration && !loop) mPlaying = false; }
	}

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time;
		public bool loop, mute, playOnAwake = true;
		bool mPlaying;
		public bool isPlaying { get { return mPlaying; } }
		public void Play() { mPlaying = true; time = 0; }
		public void Stop() { mPlaying = false; }
		public void Pause() { mPlaying = false; }
		internal override void Tick(float dt)
		{
			if (!mPlaying || AudioListener.pause) return;
			time += dt;
			if (time >= (clip == null ? 0 : clip.length)) { if (loop && clip != null) time = 0; else mPlaying = false; }
		}
	}

	public class AudioListener : Behaviour { public static bool pause; public static float volume = 1; }

	public class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public float lineHeight { get { return (fontSize > 0 ? fontSize : 13) * 1.2f; } }
	}
	public class GUISkin { public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle(); }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		/// <summary>
		/// Nothing is drawn by any of these, and Button never reports a click as Unity's does.
		/// </summary>
		public static void Box(Rect r, string text) { }
		public static void Box(Rect r, string text, GUIStyle s) { }
		public static void Label(Rect r, string text) { }
		public static void Label(Rect r, string text, GUIStyle s) { }
		public static bool Button(Rect r, string text) { return false; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "Tile", "Button" };
		/// <summary>
		/// An unknown name becomes a new layer while fewer than 32 exist; Unity returns -1 for it.
		/// </summary>
		public static int NameToLayer(string name)
		{
			int i = names.IndexOf(name);
			if (i < 0 && !string.IsNullOrEmpty(name) && names.Count < 32) { i = names.Count; names.Add(name); }
			return i;
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Count ? names[layer] : ""; }
	}

	// A ray that starts inside a collider does not hit it, as in Unity.
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static bool Raycast(Ray r, out RaycastHit hit) { return Raycast(r.origin, r.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray r, out RaycastHit hit, float dist) { return Raycast(r.origin, r.direction, out hit, dist, DefaultRaycastLayers); }
		public static bool Raycast(Ray r, out RaycastHit hit, float dist, int mask) { return Raycast(r.origin, r.direction, out hit, dist, mask); }
		public static bool Raycast(Vector3 from, Vector3 dir, out RaycastHit hit, float dist) { return Raycast(from, dir, out hit, dist, DefaultRaycastLayers); }
		/// <summary>
		/// Hits are tested against each collider's axis-aligned bounds, not its real shape as in
		/// Unity.
		/// </summary>
		public static bool Raycast(Vector3 from, Vector3 dir, out RaycastHit hit, float dist, int mask)
		{
			Ray ray = new Ray(from, dir);
			hit = new RaycastHit();
			float best = dist;
			foreach (Collider c in Engine.Colliders())
				if (((1 << c.gameObject.layer) & mask) != 0 && !c.bounds.Contains(from) && c.bounds.IntersectRay(ray, out float d) && d <= best)
				{
					best = d;
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			return hit.collider != null;
		}
	}
}
