// Stand-in for the Unity engine: Application, Time, Input, Screen, SystemInfo, Debug, PlayerPrefs, Resources, WWW, AssetBundle, enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum Space { World = 0, Self = 1 }
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319, Mouse0 = 323, Mouse1 = 324
	}

	public class AsyncOperation
	{
		int frame = Engine.FrameCount;
		public bool isDone { get { return Engine.FrameCount > frame; } }
		public float progress { get { return isDone ? 1 : 0.9f; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static bool isLoadingLevel { get { return Engine.loadFrame == Engine.FrameCount; } }
		public static string loadedLevelName { get; internal set; } = "";
		public static string dataPath
		{
			get { return Engine.ResourcesFolder == null ? Path.Combine(Environment.CurrentDirectory, "Assets") : Path.GetDirectoryName(Path.GetFullPath(Engine.ResourcesFolder).TrimEnd('/', '\\')); }
		}
		public static void LoadLevel(string name) { Engine.Load(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.Load(name, true); }
		public static AsyncOperation LoadLevelAsync(string name) { Engine.Load(name, false); return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { Engine.Load(name, true); return new AsyncOperation(); }
		public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logs the URL in this stub; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get { return Engine.FrameCount; } }
	}

	public static class Input
	{
		internal static bool prevMouse;
		internal static HashSet<KeyCode> prevKeys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		/// <summary>
		/// Only button 0 is ever reported down here, so the right and middle buttons read false,
		/// unlike Unity, which tracks each of them.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && Engine.MouseDown; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && Engine.MouseDown && !prevMouse; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !Engine.MouseDown && prevMouse; }
		public static bool GetKey(KeyCode k) { return Engine.KeysDown.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return Engine.KeysDown.Contains(k) && !prevKeys.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return !Engine.KeysDown.Contains(k) && prevKeys.Contains(k); }
		/// <summary>
		/// Always 0 in this stub, unlike Unity on a touch device.
		/// </summary>
		public static int touchCount { get { return 0; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 in this stub, whatever the window; Unity reports the current screen
		/// size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "standin-device-0001"; } }
		public static string deviceModel { get { return "StandIn Device"; } }
		public static string deviceName { get { return "StandIn"; } }
		public static string operatingSystem { get { return "StandIn OS"; } }
	}

	public static class Debug
	{
		public static void Log(object m) { Console.WriteLine(m); }
		public static void Log(object m, Object context) { Log(m); }
		public static void LogWarning(object m) { Console.WriteLine("Warning: " + m); }
		public static void LogWarning(object m, Object context) { LogWarning(m); }
		public static void LogError(object m) { Console.WriteLine("Error: " + m); }
		public static void LogError(object m, Object context) { LogError(m); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> store = new Dictionary<string, object>();
		public static string GetString(string k) { return GetString(k, ""); }
		public static string GetString(string k, string d) { return store.TryGetValue(k, out object v) && v is string s ? s : d; }
		public static void SetString(string k, string v) { store[k] = v; }
		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int d) { return store.TryGetValue(k, out object v) && v is int i ? i : d; }
		public static void SetInt(string k, int v) { store[k] = v; }
		public static float GetFloat(string k) { return GetFloat(k, 0); }
		public static float GetFloat(string k, float d) { return store.TryGetValue(k, out object v) && v is float f ? f : d; }
		public static void SetFloat(string k, float v) { store[k] = v; }
		public static bool HasKey(string k) { return store.ContainsKey(k); }
		public static void DeleteKey(string k) { store.Remove(k); }
		public static void DeleteAll() { store.Clear(); }
		/// <summary>
		/// Does nothing here: values live only in the in-memory store for this process, while Unity
		/// writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type t)
		{
			string file = Engine.ResourcesFolder == null ? null : Path.Combine(Engine.ResourcesFolder, path + ".txt");
			if (t == typeof(Object) && file != null && File.Exists(Path.ChangeExtension(file, ".wav"))) t = typeof(AudioClip);
			if (file != null && t.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file)) return new TextAsset(Path.GetFileName(path), File.ReadAllText(file));
			string key = path + "|" + t.FullName;
			if (cache.TryGetValue(key, out Object o)) return o;
			// A missing asset gives a cached blank GameObject here, where Unity's Resources.Load
			// returns null.
			if (t == typeof(Object) || t == typeof(GameObject)) o = new GameObject(Path.GetFileName(path), null, false);
			else if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && !typeof(Component).IsAssignableFrom(t) && t != typeof(TextAsset))
			{
				o = (Object)Activator.CreateInstance(t, true);
				o.name = Path.GetFileName(path);
			}
			return cache[key] = o;
		}
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		// One blank placeholder of the asked kind for each file of ResourcesFolder/path, named as the file.
		public static Object[] LoadAll(string path, Type t)
		{
			string dir = Engine.ResourcesFolder == null ? null : Path.Combine(Engine.ResourcesFolder, path);
			if (dir == null || !Directory.Exists(dir)) return new Object[0];
			List<Object> all = new List<Object>();
			foreach (string f in Directory.GetFiles(dir))
				all.Add(Load(path + "/" + Path.GetFileNameWithoutExtension(f), t));
			return all.ToArray();
		}
	}

	public class AssetBundle : Object
	{
		string folder;
		internal AssetBundle(string folder) { this.folder = folder; }
		public Object Load(string name)
		{
			string file = Path.Combine(folder, name + ".txt");
			return File.Exists(file) ? new TextAsset(name, File.ReadAllText(file)) : null;
		}
		public Object Load(string name, Type t) { return t.IsAssignableFrom(typeof(TextAsset)) ? Load(name) : null; }
		public void Unload(bool all) { }
	}

	public class WWW : IDisposable
	{
		public readonly string url;
		AssetBundle bundle;
		public WWW(string url)
		{
			this.url = url;
			if (url != null && url.EndsWith(".unity3d") && Engine.BundleFolder != null) bundle = new AssetBundle(Engine.BundleFolder);
		}
		/// <summary>
		/// Always true here: the request is finished once it is constructed, while Unity's WWW
		/// downloads over time.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
		public string error { get { return bundle == null ? "no stand-in content for " + url : null; } }
		public AssetBundle assetBundle { get { return bundle; } }
		public void Dispose() { }
	}
}
