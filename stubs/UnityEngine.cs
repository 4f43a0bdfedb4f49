// Stand-in for the Unity engine: a scene of GameObjects, the scripts' Awake / Start / Update,
// coroutines and a fixed-step frame loop (Engine, for the host). Sound, camera and screen are placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			// Only the public fields of each component are copied, and no children, whereas
			// Unity's Instantiate clones the whole hierarchy with every serialized field.
			var copy = new GameObject(original.name + "(Clone)", original.components.Select(c => c.GetType()).ToArray());
			for(int i = 0; i < copy.components.Count; i++) {
				foreach(var f in copy.components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					f.SetValue(copy.components[i], f.GetValue(original.components[i]));
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.activeSelf = original.activeSelf;
			return copy;
		}

		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new();
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];

		public GameObject(string name, params Type[] types) {
			this.name = name;
			Add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach(var t in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) {
				Add((Component)Activator.CreateInstance(t));
			}
			Engine.scene.Add(this);
		}

		Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Inactive children are searched too, whereas Unity's default overload skips components on
		/// inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal int stage;

		internal object Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		Transform parentTransform;
		public List<Transform> children { get; } = new();

		public Vector3 position {
			// Only adds the parent's position, whereas Unity also applies the parent's rotation
			// and scale.
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}

		public Transform parent {
			get => parentTransform;
			set {
				var stays = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = stays;
			}
		}
	}

	public class RectTransform : Transform { }

	public record struct Vector3(float x, float y, float z) {
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion {
		public static Quaternion identity => default;
	}

	public record struct Color(float r, float g, float b, float a);

	public class Camera : Component {
		/// <summary>
		/// Takes the first camera on an active object, whereas Unity returns the enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioClip : Object {
		public readonly float length;

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		float end = -1;
		public bool isPlaying => Engine.now < end;

		public void Play() {
			end = Engine.now + clip.length;
			Console.WriteLine("plays " + clip.name);
		}

		public void Stop() => end = -1;
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02 s times timeScale, whereas in Unity it is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime => Engine.step * timeScale;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static void OpenURL(string url) => Console.WriteLine("opens " + url);
	}

	public static class Screen {
		/// <summary>
		/// A fixed 1280x720, whereas Unity reports the real screen size.
		/// </summary>
		public const int width = 1280, height = 720;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class WebCamTexture : Texture {
		readonly string size;
		public bool isPlaying { get; private set; }

		public WebCamTexture(int requestedWidth, int requestedHeight) => size = requestedWidth + "x" + requestedHeight;

		public void Play() {
			isPlaying = true;
			Console.WriteLine("camera feed started at " + size);
		}
	}

	// The host's side of the engine, called by no script: empties the scene and runs frames at a fixed step.
	public static class Engine {
		public const float step = 0.02f;
		internal static float now, scaledNow;
		internal static List<GameObject> scene = new();
		internal static List<Object> doomed = new();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
		internal static List<DG.Tweening.Tween> tweens = new();

		public static void Clear() {
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			tweens.Clear();
			now = scaledNow = 0;
			Time.timeScale = 1;
		}

		public static void Run(float seconds) {
			for(int i = Math.Max(1, (int)Math.Round(seconds / step)); i > 0; i--) {
				Frame();
			}
		}

		// Takes an object out of the scene: a prefab, that only Instantiate copies.
		public static GameObject Prefab(GameObject obj) {
			scene.Remove(obj);
			return obj;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if(routine.MoveNext()) {
				routines.Add((owner, routine, scaledNow + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
			}
		}

		static void Each(int stage, string method) {
			foreach(var g in scene.ToArray()) {
				foreach(var b in g.components.OfType<MonoBehaviour>().ToArray()) {
					if(g.activeInHierarchy && b.stage == stage) {
						b.stage = Math.Min(stage + 1, 2);
						b.Call(method);
					}
				}
			}
		}

		static void Frame() {
			now += step;
			scaledNow += Time.deltaTime;
			for(int pass = 0; pass < 2; pass++) {
				Each(0, "Awake");
				Each(1, "Start");
				if(pass == 0) {
					Each(2, "Update");
				}
			}
			foreach(var r in routines.ToArray()) {
				if(r.at <= scaledNow) {
					routines.Remove(r);
					if(r.owner.gameObject) {
						Resume(r.owner, r.routine);
					}
				}
			}
			tweens.RemoveAll(t => !t.Step(Time.deltaTime));
			foreach(var o in doomed) {
				o.destroyed = true;
				if(o is GameObject g) {
					scene.Remove(g);
					g.transform.parent = null;
				}
			}
			doomed.Clear();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class RawImage : Component {
		public Texture texture;
	}
}
