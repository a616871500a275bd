// Stand-in for the Unity engine's object model, not the engine itself: no rendering and no
// physics. It runs the game's scripts one frame at a time the way Unity calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// A player loop run by the host: each Engine.frame advances tweens and due invokes, runs Start
	/// then Update for behaviours on active objects and removes objects marked for destruction; the
	/// engine itself never calls OnEnable, OnDisable or OnDestroy, as Unity does.
	/// </summary>
	public class Object {
		public string name;

		public override string ToString() { return name; }

		public static Object Instantiate(Object original) {
			return Engine.clone((GameObject)original);
		}

		// Destroyed at the end of the frame, children with it.
		public static void Destroy(Object obj) {
			// Only a GameObject can be passed, and any other Object fails the cast, while Unity's
			// Destroy also removes a single component.
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool dead;
		/// <summary>
		/// Any string can be set, where Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		// A Transform type among the components (RectTransform) replaces the plain one.
		public GameObject(string name, params Type[] components) {
			this.name = name;
			activeSelf = true;
			Type t = Array.Find(components, c => typeof(Transform).IsAssignableFrom(c)) ?? typeof(Transform);
			transform = (Transform)attach(t);
			Engine.objects.Add(this);
			foreach (Type c in components) if (c != t) AddComponent(c);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value) {
			activeSelf = value;
			if (activeInHierarchy) Engine.awake(this);
		}

		internal Component attach(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type) {
			Component c = attach(type);
			if (activeInHierarchy) Engine.awake(this);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		/// <summary>
		/// Every component with a matching method receives the message, where Unity sends it only
		/// to MonoBehaviours.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.send(transform, false, methodName, value, options);
		}
	}

	public class Component : Object {
		[NonSerialized] internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.send(transform, true, methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Engine.now + time));
		}
	}

	// No rotation: a child's position is its parent's position plus its localPosition.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			// A parent's localScale is not applied either, where Unity scales a child's offset by
			// it.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform parent, bool worldPositionStays = true) {
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = parent;
			if (parent != null) parent.children.Add(this);
			if (worldPositionStays) position = world;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	/// <summary>
	/// The host's side of the engine: the player loop, called by the example and the tests.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static double now;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Empties the scene, for a test that builds its own.
		public static void reset() {
			objects.Clear();
			invokes.Clear();
			destroyed.Clear();
			LeanTween.reset();
		}

		public static void run(float seconds, float deltaTime = 1f / 60f) {
			for (double end = now + seconds - 1e-5; now < end;) frame(deltaTime);
		}

		public static void frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			LeanTween.update(deltaTime);
			foreach (var i in invokes.ToArray())
				if (i.due <= now + 1e-5 && invokes.Remove(i)) call(i.target, i.method);
			// Start runs for every live behaviour before any Update of the frame, as on a scene load.
			List<Behaviour> live = objects.FindAll(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in live)
				if (b.enabled && !b.started) { b.started = true; call(b, "Start"); }
			foreach (Behaviour b in live)
				if (b.enabled && b.gameObject.activeInHierarchy) call(b, "Update");
			Input.tapped = false;
			foreach (GameObject g in destroyed.ToArray()) {
				g.transform.parent = null;
				forget(g, true);
			}
			destroyed.Clear();
			invokes.RemoveAll(i => i.target.gameObject.dead);
		}

		internal static void forget(GameObject g, bool destroy) {
			g.dead |= destroy;
			objects.Remove(g);
			foreach (Transform t in g.transform.children) forget(t.gameObject, destroy);
		}

		internal static void awake(GameObject g) {
			foreach (Component c in g.components.ToArray())
				if (!c.awoken) { c.awoken = true; call(c, "Awake"); }
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.activeSelf) awake(t.gameObject);
		}

		internal static void send(Transform t, bool upwards, string name, object value, SendMessageOptions options) {
			bool found = false;
			for (; t != null; t = upwards ? t.parent : null)
				foreach (Component c in t.gameObject.components.ToArray()) found |= call(c, name, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Found by name on the class or the nearest base class that declares it, private or not.
		internal static bool call(Component c, string name, object arg = null) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return true;
		}

		// A copy of the object and its children, with references inside the copied tree pointed at the copies.
		internal static GameObject clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = copyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component) copyFields(pair.Key, pair.Value, map);
			if (copy.activeInHierarchy) awake(copy);
			return copy;
		}

		static GameObject copyTree(GameObject g, Dictionary<Object, Object> map) {
			var copy = new GameObject(g.name, g.transform.GetType()) { tag = g.tag };
			copy.activeSelf = g.activeSelf;
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (Component c in g.components)
				if (c != g.transform) map[c] = copy.attach(c.GetType());
			foreach (Transform t in g.transform.children)
				copyTree(t.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void copyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsDefined(typeof(NonSerializedAttribute))) {
						object v = f.GetValue(from);
						// Every field not marked NonSerialized is copied, private ones too, where
						// Unity's Instantiate carries over only serialized fields.
						f.SetValue(to, v is Object o && map.TryGetValue(o, out Object m) ? m : v);
					}
		}
	}
}
