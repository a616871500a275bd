// Stand-in for Unity's device, input, resource and component classes that the game's scripts
// call. Values a real device would give are fields the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 960, height = 640;
		public static float dpi = 160;
	}

	public static class SystemInfo {
		public static string deviceModel = "";
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string lastURL;

		// No browser here: the address is printed and kept.
		public static void OpenURL(string url) {
			lastURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }

		// Host side: an asset is no part of the scene, so the prefab leaves it.
		public static void add(string path, GameObject prefab) {
			assets[path] = prefab;
			Engine.forget(prefab, false);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool tapped;

		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }

		// Host side: a tap seen by the next frame only.
		public static void tap(Vector3 position) {
			mousePosition = position;
			tapped = true;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public static Camera main;
		public float orthographicSize = 5;

		// Orthographic, looking along +z: a screen point becomes a ray straight into the scene.
		public Ray ScreenPointToRay(Vector3 position) {
			float aspect = (float)Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect, (position.y / Screen.height * 2 - 1) * orthographicSize, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public class Collision { }

	// A box of the given size centred on its transform.
	public class Collider : Component {
		public Vector3 size = Vector3.one;

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++) {
				float min = transform.position[i] - size[i] / 2, max = min + size[i];
				if (ray.direction[i] == 0) {
					if (ray.origin[i] < min || ray.origin[i] > max) return false;
					continue;
				}
				float t1 = (min - ray.origin[i]) / ray.direction[i], t2 = (max - ray.origin[i]) / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	// No mesh: the agent walks straight toward its destination.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public Vector3 velocity;
		public Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target) {
			destination = target;
			moving = true;
			return true;
		}

		public void Stop() {
			moving = false;
			velocity = Vector3.zero;
		}

		void Update() {
			if (!moving) return;
			Vector3 to = destination - transform.position;
			float step = speed * Time.deltaTime;
			velocity = to.magnitude > step ? to * (speed / to.magnitude) : Vector3.zero;
			transform.position = Vector3.MoveTowards(transform.position, destination, step);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Color color = Color.white;
	}
}
