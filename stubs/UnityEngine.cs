// Stand-in for the Unity engine, which is not to be had here: only the engine members that the
// scripts, the example and the tests call, each with plain engine behaviour, and Engine, the
// engine's own part that the host runs (the build's scenes, the frame loop, key presses).
// What a device would show or sound is printed to standard output, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: it gives the build's scenes, loads the first one and runs
	/// the frames.
	/// </summary>
	public static class Engine
	{
		class Routine { public IEnumerator steps; public double until; public int frame; }

		static (string name, Action build)[] scenes = { };
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static double clock;
		static int frameCount;
		static int? pendingScene;
		static KeyCode? pressed;
		internal static KeyCode? down;
		internal static bool building;
		internal static string loadedName;

		/// <summary>The build's scenes: each one's index is its place here.</summary>
		public static void SetScenes(params (string name, Action build)[] buildScenes) => scenes = buildScenes;

		public static void Load(string name) => Load(IndexOf(name));

		/// <summary>Presses the key: Input.GetKeyDown sees it for the next frame only.</summary>
		public static void Press(KeyCode key) => pressed = key;

		internal static int IndexOf(string name) => Array.FindIndex(scenes, scene => scene.name == name);

		internal static void LoadAtFrameEnd(int index) => pendingScene = index;

		internal static void Add(GameObject gameObject) => objects.Add(gameObject);

		internal static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		static void Load(int index)
		{
			objects.Clear();
			routines.Clear();
			pendingScene = null;
			loadedName = scenes[index].name;
			Console.WriteLine("scene loaded: " + loadedName);
			building = true;
			scenes[index].build();
			building = false;
		}

		/// <summary>
		/// One frame of the given length: Awake, Start and Update on the scripts of active objects,
		/// then the coroutines whose wait is over, then a scene load asked for during the frame.
		/// </summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			down = pressed;
			pressed = null;
			var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
			foreach (var script in scripts.Where(s => !s.started))
			{
				script.started = true;
				if (script.Call("Start") is IEnumerator steps)
					Run(steps);
			}
			foreach (var script in scripts)
				script.Call("Update");
			foreach (var routine in routines.ToList())
				if (routine.frame < frameCount && clock >= routine.until)
					Step(routine);
			down = null;
			if (pendingScene is int next)
				Load(next);
		}

		internal static void Run(IEnumerator steps)
		{
			var routine = new Routine { steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.until = clock + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public class GameObject
	{
		public string name;
		bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value != active && !Engine.building)
				Console.WriteLine(name + (value ? " shown" : " hidden"));
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method on each of the object's scripts that has it.</summary>
		public void SendMessage(string method, object value = null)
		{
			var receivers = components.OfType<MonoBehaviour>().Where(s => s.Method(method) != null).ToList();
			if (receivers.Count == 0)
				Debug.LogError("SendMessage " + method + " has no receiver!");
			foreach (var script in receivers)
				script.Call(method, value);
		}

		/// <summary>Finds active objects only.</summary>
		public static GameObject Find(string name) => Engine.Find(name);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal Transform parent;
		readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal object Call(string name, object value = null)
		{
			var method = Method(name);
			var arguments = method?.GetParameters().Length > 0 ? new[] { value } : null;
			return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		/// <summary>Runs the first step at once and the rest in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.down == key;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public struct Color
	{
		public static readonly Color black;
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color background, FullScreenMovieControlMode mode) => Console.WriteLine("movie: " + path);
		public static void Vibrate() => Console.WriteLine("vibrate");
	}

	public class AudioSource : Component
	{
		public void Play() => Console.WriteLine("sound: " + gameObject.name);
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.loadedName;
		public static void LoadLevel(string name) => LoadLevel(Engine.IndexOf(name));
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.LoadAtFrameEnd(index);
		public static void OpenURL(string url) => Console.WriteLine("URL opened: " + url);
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out var value) && value is T found ? found : defaultValue;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static string GetString(string key) => Get(key, "");
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Application.LoadLevel(name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value;

		public string text
		{
			get => value;
			set
			{
				this.value = value;
				Console.WriteLine("text: " + value);
			}
		}
	}
}
