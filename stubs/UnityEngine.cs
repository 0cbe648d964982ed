// Stand-in for the Unity engine (UnityEngine): objects, components, their lifecycle, coroutines, Invoke and
// SendMessage, with a small frame loop (Host) that the host program steps. Only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original) { return Host.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original); }
		/// <summary>
		/// Destroys at once: the object reads as null, and OnDisable and OnDestroy run before this
		/// call returns, while Unity defers destruction until after the current frame's update
		/// loop.
		/// </summary>
		public static void Destroy(Object o) { Host.Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component)o).gameObject).keep = true; }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in Host.live.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T t) return t;
			return null;
		}

		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, asset, keep, wasActive;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.live.Add(this);
			wasActive = true;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parent;
				return !destroyed && active && (p == null ? !asset : p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value) { active = value; Host.Refresh(this); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (wasActive && c is MonoBehaviour mb) mb.Activate();
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Host.FindMethod(c.GetType(), methodName, value != null);
				if (m == null) continue;
				received = true;
				Host.Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Matches the whole name exactly among active objects. Unity's Find also accepts a path
		/// such as parent/child, which here matches only an object whose own name holds the slash.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject != null && gameObject.wasActive)
				{
					if (value) mb.Activate(); else mb.Disable();
				}
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal double wakeAt;
		internal int frame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, onEnabled, started;

		internal void Activate()
		{
			if (!awoken) { awoken = true; Host.Call(this, "Awake"); }
			if (enabled && !onEnabled && gameObject.wasActive) { onEnabled = true; Host.Call(this, "OnEnable"); }
		}

		internal void Disable()
		{
			if (onEnabled) { onEnabled = false; Host.Call(this, "OnDisable"); }
		}

		internal void Deactivate()
		{
			Disable();
			foreach (Coroutine c in Host.routines.Where(r => r.owner == this).ToArray()) Host.Stop(c);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.Start(this, (IEnumerator)Host.Call(this, methodName), methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Host.routines.Where(r => r.routine == routine).ToArray()) Host.Stop(c);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.routines.Where(r => r.owner == this && r.methodName == methodName).ToArray()) Host.Stop(c);
		}

		public void StopCoroutine(Coroutine routine) { Host.Stop(routine); }

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(Tuple.Create(this, methodName, Host.clock + time));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps localPosition, so the world position moves with the new parent;
		/// assigning Transform.parent in Unity keeps the world position instead and recomputes the
		/// local one.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				Host.Refresh(gameObject);
			}
		}

		internal void SetParentQuietly(Transform p) { parentTransform = p; p.children.Add(this); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// The world position is just the sum of the parents' local positions; Unity also applies
		/// each parent's rotation and scale, which this Transform lacks or ignores (localScale).
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	/// <summary>The engine's own API for the host program (not Unity's): the frame loop, key presses, prefabs and scenes.</summary>
	public static class Host
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		internal static double clock;
		static int frameCount;
		static HashSet<KeyCode> pending = new HashSet<KeyCode>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();
		public static event Action Tick;
		public static float Time { get { return (float)clock; } }
		public static IEnumerable<GameObject> Objects { get { return live.ToArray(); } }

		public static void PressKey(KeyCode key) { pending.Add(key); }

		public static void Step(float seconds, float frame = 0.05f)
		{
			double end = clock + seconds;
			while (clock < end - 1e-6) Frame((float)Math.Min(frame, end - clock));
		}

		public static void Frame(float dt = 0.05f)
		{
			clock += dt;
			frameCount++;
			Input.down = pending;
			pending = new HashSet<KeyCode>();
			MonoBehaviour[] all = live.Where(g => g.wasActive).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in all)
				if (!mb.started && Running(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in all)
				if (mb.started && Running(mb)) Call(mb, "Update");
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && (c.waitFor == null ? clock >= c.wakeAt - 1e-6 && c.frame < frameCount : c.waitFor.done)) Advance(c);
			foreach (var inv in invokes.Where(i => clock >= i.Item3 - 1e-6).ToArray())
			{
				invokes.Remove(inv);
				if (!inv.Item1.destroyed) Call(inv.Item1, inv.Item2);
			}
			Tick?.Invoke();
			Input.down.Clear();
		}

		static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.wasActive; }

		public static GameObject NewPrefab(string name)
		{
			GameObject g = new GameObject(name);
			g.asset = true;
			Refresh(g);
			return g;
		}

		public static void LoadScene()
		{
			foreach (GameObject g in live.ToArray())
				if (g.transform.parent == null && !g.keep && !g.asset) Destroy(g);
		}

		public static void Reset()
		{
			foreach (GameObject g in live.ToArray())
				if (g.transform.parent == null) Destroy(g);
			Prefabs.Clear();
			routines.Clear();
			invokes.Clear();
			pending.Clear();
			clock = 0;
			PlayerPrefs.Load();
		}

		internal static void Refresh(GameObject g)
		{
			bool now = g.activeInHierarchy;
			if (now != g.wasActive)
			{
				g.wasActive = now;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
					if (now) mb.Activate(); else mb.Deactivate();
			}
			foreach (Transform child in g.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Destroy(Object o)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				if (c is MonoBehaviour mb) { mb.Deactivate(); if (mb.awoken) Call(mb, "OnDestroy"); }
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			g.active = false;
			Refresh(g);
			foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in g.components)
			{
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				c.destroyed = true;
			}
			g.destroyed = true;
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			live.Remove(g);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void Stop(Coroutine c)
		{
			if (c == null) return;
			c.done = true;
			routines.Remove(c);
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e); more = false; }
			if (!more || c.done) { Stop(c); return; }
			object y = c.routine.Current;
			c.frame = frameCount;
			c.waitFor = y as Coroutine;
			c.wakeAt = y is WaitForSeconds w ? clock + w.seconds : clock;
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			string key = type.FullName + "." + name + withArgument;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo best = null;
			for (Type t = type; t != null && best == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (best == null || (m.GetParameters().Length == 1) == withArgument))
						best = m;
			return methods[key] = best;
		}

		internal static object Call(object target, string name)
		{
			MethodInfo m = FindMethod(target.GetType(), name, false);
			return m == null ? null : Call(target, m, m.GetParameters().Length == 1 ? new object[] { null } : null);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
		}

		internal static Object Clone(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.wasActive = false;
			Refresh(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, active = source.active };
			g.wasActive = false;
			if (parent != null) g.transform.SetParentQuietly(parent);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localScale = source.transform.localScale;
			map[source] = g;
			map[source.transform] = g.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>
		/// Every instance field except [NonSerialized] ones is copied, private ones included, and
		/// values that are neither Unity Objects, arrays nor generic lists are shared by reference.
		/// Unity's Instantiate copies only serialized fields and gives the clone its own copy of
		/// serializable class values.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o != null && map.TryGetValue(o, out Object mapped) ? mapped : value;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
