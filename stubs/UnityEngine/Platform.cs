// Stand-in for Unity's platform services: Application, PlayerPrefs (in memory), WWW (local files),
// Debug, Time, Input (set by the host), Camera, Screen, Resources, IMGUI's Event, and a device
// stand-in for AndroidJavaClass/AndroidJavaObject that records the calls. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; set; } = Path.GetTempPath();
		public static string dataPath { get; set; } = Path.GetTempPath();
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	/// <summary>Reads "file://path" or "jar:file://archive!/entry" (as archive + entry) from disk; a missing file gives no bytes.
	/// As in Unity, the read runs on another thread: bytes stays empty until isDone.</summary>
	public class WWW
	{
		readonly System.Threading.Tasks.Task<byte[]> load;
		public WWW(string url)
		{
			string path = url.StartsWith("jar:") ? url.Substring(4) : url;
			if (path.StartsWith("file://")) path = path.Substring(7);
			path = path.Replace("!/", "/");
			load = System.Threading.Tasks.Task.Run(async () => {
				await System.Threading.Tasks.Task.Delay(1);
				return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
			});
		}
		public bool isDone { get { return load.IsCompleted; } }
		public byte[] bytes { get { return isDone ? load.Result : new byte[0]; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Escape, Mouse0 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; internal set; }

		internal static void Clear() { down.Clear(); up.Clear(); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down.Contains(KeyCode.Mouse0); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up.Contains(KeyCode.Mouse0); }
		public static bool GetMouseButton(int button) { return button == 0 && held.Contains(KeyCode.Mouse0); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
	}

	/// <summary>One screen unit is one world unit, measured from the camera's position.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
	}

	public static class Screen
	{
		static int w = 1280;
		/// <summary>As in Unity, refused in a MonoBehaviour's constructor or field initializer.</summary>
		public static int width
		{
			get
			{
				if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod() is System.Reflection.ConstructorInfo c && typeof(MonoBehaviour).IsAssignableFrom(c.DeclaringType)))
					throw new UnityException("get_width is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.");
				return w;
			}
			set { w = value; }
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load<GameObject>(path); }

		/// <summary>What the host registered under the path, else a blank placeholder named after it.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			T asset = Host.Resource(path) as T;
			if (asset != null) return asset;
			if (typeof(T) == typeof(GameObject)) return (T)(Object)Host.Prefab(path);
			return new T { name = path };
		}
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, Repaint }

	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type;
	}

	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
		public void Call(string methodName, params object[] args)
		{
			Host.AndroidCalls.Add(methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
