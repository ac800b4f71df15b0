// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, coroutines). Not the engine: a plain host that lets the project's scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && this == null); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// A destroyed object still compares equal to null; using it throws, as in Unity.
		internal void Alive()
		{
			if (destroyed) throw new MissingReferenceException("The " + GetType().Name + " '" + name + "' has been destroyed but is still being used.");
		}

		public static void Destroy(Object obj) { Host.DestroyLater(obj, 0f); }
		public static void Destroy(Object obj, float delay) { Host.DestroyLater(obj, delay); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of the hierarchy as kept, even when a child is passed; Unity keeps
			// only root objects and warns for a child.
			if (go != null) go.transform.Root().gameObject.keptOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation); }
		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		internal bool keptOnLoad;
		bool active = true;

		public string tag = "Untagged";
		readonly Transform self;
		public Transform transform { get { Alive(); return self; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (self.parent == null || self.parent.gameObject.activeInHierarchy); } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			self = new Transform();
			Attach(self);
			if (live) Host.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (live && activeInHierarchy) Host.Awaken(c);
			return c;
		}

		public void SetActive(bool value)
		{
			Alive();
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy && live)
				foreach (Transform t in transform.Self())
					foreach (Component c in t.gameObject.components.ToList()) Host.Awaken(c);
		}

		public T GetComponent<T>() { Alive(); return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			Alive();
			return transform.Self().Where(t => t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			Alive();
			if (!live || !activeInHierarchy) return;
			foreach (Component c in components.ToList()) Host.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Host.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { Alive(); return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { Alive(); return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { Alive(); return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { Alive(); return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { Alive(); return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { Alive(); gameObject.SendMessage(methodName, value); }
		/// <summary>
		/// The options argument is ignored; Unity with RequireReceiver reports an error when no
		/// component has the method.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// World position is the sum of the parents' positions only; Unity also applies each
			// parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Matches the name of a direct child only; Unity's lookup also accepts a slash-separated
		/// path to a deeper child.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		/// <summary>
		/// Adds to the local position as given; Unity by default moves along the object's own
		/// rotated axes.
		/// </summary>
		public void Translate(Vector3 translation) { localPosition += translation; }

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }
		internal IEnumerable<Transform> Self()
		{
			yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform t in c.Self()) yield return t;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Run(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Host.Run(this, (IEnumerator)m.Invoke(this, null));
		}
		public void StopAllCoroutines() { Host.StopAll(this); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float waitLeft;
		internal int startFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
