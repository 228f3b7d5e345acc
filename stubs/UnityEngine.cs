// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ calls, and
// Player, the part of the Unity player that the example drives (the build list of scenes, one
// frame at a time). There is no renderer, physics, speaker, browser or device here: sounds, URLs
// and quitting are printed to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Clones the object's GameObject into the scene (name, tag, place); components are not copied.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is GameObject ? clone : clone.transform;
		}

		/// <summary>Takes the GameObject out of the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Player.destroying.Add((GameObject)obj);
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (ReferenceEquals(a, null) || a.destroyed) && (ReferenceEquals(b, null) || b.destroyed);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Only objects active in the hierarchy are found.</summary>
		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Calls the method by name once scaled time has passed the delay.</summary>
		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add((this, methodName, Player.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			Player.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Awake, Start, Update, OnTriggerEnter and invoked methods are found by name, as Unity does.
		internal void Call(string method, params object[] args)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };

		// v + 2w(u x v) + 2u x (u x v), with u the vector part.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = Player.frame;
		/// <summary>The last frame's length in scaled time.</summary>
		public static float deltaTime => Player.frame * timeScale;
	}

	/// <summary>Keeps ints and strings for the run; a missing key, or one of the other kind, reads the default.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => Console.WriteLine($"sound: {clip?.name} plays on {gameObject.name}");

		public void PlayOneShot(AudioClip one) => Console.WriteLine($"sound: {one?.name} once on {gameObject.name}");

		public static void PlayClipAtPoint(AudioClip one, Vector3 position) => Console.WriteLine($"sound: {one?.name} at {position}");
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>True only in the frame after the key was pressed.</summary>
		public static bool GetKeyDown(KeyCode key) => Player.down.Contains(key);
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public static class Application
	{
		public static int loadedLevel => Player.loadedLevel;

		/// <summary>Takes effect at the start of the next frame; a name missing from the build list loads nothing.</summary>
		public static void LoadLevel(string name)
		{
			int index = Player.scenes.FindIndex(s => s.name == name);
			if (index < 0) {
				Debug.LogError($"Scene '{name}' couldn't be loaded because it is not in the build list");
			} else {
				LoadLevel(index);
			}
		}

		public static void LoadLevel(int index) => Player.next = index;

		public static void OpenURL(string url) => Console.WriteLine("url: " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Player.quit = true;
		}
	}

	/// <summary>
	/// The Unity player's own part, not a Unity API: the build list, scene loads and frames of 0.02 s.
	/// A frame loads a requested scene, calls Awake and then Start on behaviours that are newly active
	/// in the hierarchy, Update on all active ones, the invokes that are due, and ends the destroyed
	/// objects. Time.timeScale, AudioListener, PlayerPrefs and statics carry over between scenes.
	/// </summary>
	public static class Player
	{
		public const float frame = 0.02f;
		public static bool quit;
		internal static List<(string name, Action build)> scenes;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static double time;
		internal static int loadedLevel = -1, next = -1;

		/// <summary>Starts the player afresh with this build list and runs the first frame, which loads scene 0.</summary>
		public static void Start(params (string name, Action build)[] buildList)
		{
			scenes = buildList.ToList();
			PlayerPrefs.values.Clear();
			Time.timeScale = AudioListener.volume = 1;
			Time.fixedDeltaTime = frame;
			AudioListener.pause = quit = false;
			pressed.Clear();
			time = 0;
			next = 0;
			Frame();
		}

		/// <summary>An object kept outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		/// <summary>The key is down in the next frame.</summary>
		public static void Press(KeyCode key) => pressed.Add(key);

		/// <summary>The trigger of the object meets the other's collider.</summary>
		public static void Touch(GameObject trigger, Collider other)
		{
			foreach (MonoBehaviour behaviour in trigger.components.OfType<MonoBehaviour>().ToList()) {
				behaviour.Call("OnTriggerEnter", other);
			}
		}

		internal static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		public static void Frame()
		{
			if (next >= 0) {
				objects.ForEach(End);
				objects.Clear();
				invokes.Clear();
				destroying.Clear();
				loadedLevel = next;
				next = -1;
				scenes[loadedLevel].build();
				Console.WriteLine($"scene: {scenes[loadedLevel].name} loaded (build index {loadedLevel})");
			}
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			time += Time.deltaTime;

			List<MonoBehaviour> live = Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.awoken)) {
				b.awoken = true;
				b.Call("Awake");
			}
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			live.ForEach(b => b.Call("Update"));

			// The small margin keeps an invoke from slipping a frame on float rounding.
			foreach (var call in invokes.Where(i => i.due <= time + 1e-9).ToList()) {
				invokes.Remove(call);
				if (call.behaviour != null) {
					call.behaviour.Call(call.method);
				}
			}

			// A destroyed object takes its children with it.
			for (int i = 0; i < destroying.Count; i++) {
				GameObject gone = destroying[i];
				destroying.AddRange(objects.Where(g => g.transform.parent == gone.transform));
				End(gone);
				objects.Remove(gone);
			}
			destroying.Clear();
		}

		static void End(GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
