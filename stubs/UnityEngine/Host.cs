// Stand-in for the Unity player loop: the host's driver. It runs frames (Start, physics contacts,
// Update, OnGUI, coroutines, delayed destroys, scene loads), sets input, registers prefabs,
// resources and scene builders, and resets the world between tests. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingScene;

		/// <summary>Every scene name passed to SceneManager.LoadScene, in order.</summary>
		public static readonly List<string> LoadedScenes = new List<string>();
		/// <summary>Every call made on an AndroidJavaObject, as "method(arg, ...)".</summary>
		public static readonly List<string> AndroidCalls = new List<string>();
		public static bool QuitRequested;
		public static int FrameCount;

		/// <summary>The live objects of that name, for a host that counts what a scene spawned.</summary>
		public static GameObject[] Named(string name) { return Live().Where(g => g.name == name).ToArray(); }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		public static void Reset()
		{
			foreach (GameObject g in objects) Kill(g);
			objects.Clear(); coroutines.Clear(); destroys.Clear(); resources.Clear(); sceneBuilders.Clear();
			LoadedScenes.Clear(); AndroidCalls.Clear();
			pendingScene = null; QuitRequested = false; FrameCount = 0;
			Time.timeScale = 1f; Time.deltaTime = 0f; Screen.width = 1280;
			PlayerPrefs.values.Clear();
			Input.Clear(); Input.mousePosition = Vector3.zero; Input.axes.Clear();
			Random.generator = new System.Random(1);
			Physics2D.contacts.Clear();
		}

		/// <summary>A GameObject outside the scene, as a prefab or an inspector reference: it never updates and Find skips it.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Adds a component, lets the caller set its inspector values, then wakes it as the scene would.</summary>
		public static T Add<T>(GameObject go, Action<T> inspector = null) where T : Component, new()
		{
			T c = new T();
			go.Attach(c);
			inspector?.Invoke(c);
			if (go.live && go.activeInHierarchy) Awaken(c);
			return c;
		}

		public static void Resource(string path, Object asset) { resources[path] = asset; }
		internal static Object Resource(string path) { Object o; return resources.TryGetValue(path, out o) ? o : null; }
		public static void Scene(string name, Action builder) { sceneBuilders[name] = builder; }

		// ---- input ----
		public static void MouseDown(Vector3 screen) { Input.mousePosition = screen; Input.held.Add(KeyCode.Mouse0); Input.down.Add(KeyCode.Mouse0); Frame(); }
		public static void MouseMove(Vector3 screen) { Input.mousePosition = screen; Frame(); }
		public static void MouseUp(Vector3 screen) { Input.mousePosition = screen; Input.held.Remove(KeyCode.Mouse0); Input.up.Add(KeyCode.Mouse0); Frame(); }
		public static void Click(Vector3 screen) { MouseDown(screen); MouseUp(screen); }
		public static void Key(KeyCode key) { Input.held.Add(key); Input.down.Add(key); Frame(); Input.held.Remove(key); Input.up.Add(key); Frame(); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }

		// ---- frames ----
		public static void Run(float seconds, float step = 0.05f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step) Frame(step);
		}

		public static void Frame(float dt = 0.02f)
		{
			FrameCount++;
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				if (!Running(b) || b.started) continue;
				b.started = true;
				Message(b, "Start", null);
			}
			Physics2D.Step(Time.deltaTime);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Running(b)) Message(b, "Update", null);
			// Unity calls OnGUI once for each GUI event, Layout included. This stub calls it once
			// per frame, with the type MouseDrag while the left button is held after the frame it
			// went down, and Repaint otherwise.
			Event.current.type = Input.held.Contains(KeyCode.Mouse0) && !Input.down.Contains(KeyCode.Mouse0) ? EventType.MouseDrag : EventType.Repaint;
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Running(b)) Message(b, "OnGUI", null);
			// Coroutines resume here after OnGUI. In Unity, coroutines waiting on null or
			// WaitForSeconds resume after Update and before OnGUI.
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.startFrame == FrameCount) continue;
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				c.waitLeft -= Time.deltaTime;
				if (c.waitLeft > 1e-5f) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			for (int i = 0; i < destroys.Count; i++)
				destroys[i] = new KeyValuePair<Object, float>(destroys[i].Key, destroys[i].Value - Time.deltaTime);
			foreach (var d in destroys.Where(d => d.Value <= 1e-5f).ToList()) { destroys.Remove(d); Kill(d.Key); }
			objects.RemoveAll(g => g.destroyed);
			Input.Clear();
			if (pendingScene != null) LoadPendingScene();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Running(MonoBehaviour b) { return b.enabled && !b.destroyed && b.awoken && b.gameObject.activeInHierarchy; }

		static void LoadPendingScene()
		{
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject g in Live()) if (!g.destroyed && !g.transform.Root().gameObject.keptOnLoad) Kill(g);
			objects.RemoveAll(g => g.destroyed);
			Action builder;
			if (sceneBuilders.TryGetValue(scene, out builder)) builder();
		}

		// ---- lifecycle ----
		internal static void Awaken(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, float>(obj, delay));
		}

		/// <summary>
		/// This marks the object, its children and their components as destroyed without sending
		/// OnDisable or OnDestroy, which Unity sends.
		/// </summary>
		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				g.transform.parent = null;
				foreach (Transform t in g.transform.Self().ToList())
				{
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) c.destroyed = true;
				}
				return;
			}
			if (obj is Component && !(obj is Transform))
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		/// <summary>Calls a method by name as SendMessage does: private methods too, with no or one argument; a missing method is ignored.</summary>
		internal static void Call(Component target, string name, object value)
		{
			Type type = target.GetType();
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				var found = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1));
				m = found.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				if (value != null) m = found.FirstOrDefault(x => x.GetParameters().Length == 1) ?? m;
				methods[key] = m;
			}
			if (m == null) return;
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			object result;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator && target is MonoBehaviour) Run((MonoBehaviour)target, (IEnumerator)result);
		}

		/// <summary>A message from the player loop or the physics: an exception is logged and ends only this call.</summary>
		internal static void Message(Component target, string name, object value)
		{
			try { Call(target, name, value); }
			catch (Exception e) { Debug.Log(e); }
		}

		internal static void StopAll(MonoBehaviour owner) { foreach (Coroutine c in coroutines) if (c.owner == owner) c.done = true; }

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine, startFrame = FrameCount };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			// An exception is logged and ends only this coroutine.
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e); more = false; }
			if (!more) { c.done = true; return; }
			// Only WaitForSeconds delays the next step here. Any other yielded value, a nested
			// coroutine included, resumes on the next frame, whereas Unity waits for a yielded
			// coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.waitLeft = wait != null ? wait.seconds : 0f;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			if (copy.activeInHierarchy)
				foreach (Transform t in copy.transform.Self())
					foreach (Component c in t.gameObject.components.ToList()) Awaken(c);
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name, true) { tag = source.tag };
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Unity copies the serialized (public) fields; private ones keep their initial values.
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Private fields marked SerializeField are not copied here, although Unity copies them
			// too.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && !(value is string) && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
