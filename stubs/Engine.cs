// Stand-in for the Unity engine (UnityEngine): the host's part (build settings, the loaded scene,
// the frame loop and coroutines) and the static services that the scripts of src/ call: Time,
// Screen, Input, Application, PlayerPrefs and Debug. It is not the engine; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What Unity does as the host: keeps the scenes of the build settings, builds the loaded one,
	/// and runs frames over its scripts.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
		internal static int? levelToLoad;
		static readonly List<(MonoBehaviour owner, IEnumerator body, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>Puts a scene into the build settings: build creates its objects when it loads.</summary>
		public static void Register(int index, string name, Action build) => levels[index] = (name, build);

		/// <summary>
		/// One frame of the given unscaled seconds: Awake on scripts not yet awake, Start on those
		/// not yet started, then FixedUpdate, Update, the coroutines and OnGUI; then destroyed objects
		/// go and a requested scene replaces this one.
		/// </summary>
		public static void Frame(float seconds = 1 / 60f)
		{
			Time.frameTime = seconds;
			foreach (MonoBehaviour script in Scripts()) if (!script.awoken) { script.awoken = true; Call(script, "Awake"); }
			foreach (MonoBehaviour script in Scripts()) if (script.enabled && !script.started) { script.started = true; Call(script, "Start"); }
			foreach (GameObject o in scene) o.GetComponent<Rigidbody>()?.forces.Clear();
			Each("FixedUpdate");
			Each("Update");
			for (int i = 0, count = routines.Count; i < count; i++)
			{
				var (owner, body, wait) = routines[i];
				wait -= Time.deltaTime;
				if (wait <= 0 && owner.gameObject.active && !owner.gameObject.destroyed) routines[i] = body.MoveNext() ? (owner, body, Wait(body)) : (owner, null, 0);
				else routines[i] = (owner, body, wait);
			}
			routines.RemoveAll(r => r.body == null || !r.owner.gameObject.active || r.owner.gameObject.destroyed);
			GUI.drawn.Clear();
			Each("OnGUI");
			if (levelToLoad != null) scene.ForEach(o => o.destroyed = true);
			foreach (GameObject o in scene.Where(o => o.destroyed)) o.components.ForEach(c => c.destroyed = true);
			scene.RemoveAll(o => o.destroyed);
			Input.buttonsDown.Clear();
			if (levelToLoad is int index) Load(index);
		}

		/// <summary>Runs frames for the given unscaled seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += 1 / 60f) Frame();
		}

		/// <summary>Empties the scene, the build settings and all that the engine keeps between frames.</summary>
		public static void Reset()
		{
			scene.Clear();
			levels.Clear();
			routines.Clear();
			levelToLoad = null;
			Application.loadedLevel = 0;
			PlayerPrefs.values.Clear();
			Input.touches = new Touch[0];
			Input.axes.Clear();
			Input.keys.Clear();
			Input.buttonsDown.Clear();
			Input.mousePosition = Vector3.zero;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 720;
			GUI.matrix = Matrix4x4.identity;
			GUI.drawn.Clear();
		}

		static void Load(int index)
		{
			levelToLoad = null;
			routines.Clear();
			Application.loadedLevel = index;
			levels[index].build();
		}

		static List<MonoBehaviour> Scripts() => scene.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Each(string method)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && script.gameObject.active && !script.destroyed) Call(script, method);
		}

		/// <summary>Calls the script's method if it has one; one that returns IEnumerator starts as a coroutine.</summary>
		internal static void Call(MonoBehaviour script, string method, object value = null)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return;
			object[] arguments = info.GetParameters().Length == 0 ? null : new[] { value };
			if (info.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator body && body.MoveNext())
				routines.Add((script, body, Wait(body)));
		}

		/// <summary>How long the coroutine waits after its yield: WaitForSeconds holds it for that much scaled time, anything else for a frame.</summary>
		static float Wait(IEnumerator body) => body.Current is WaitForSeconds w ? w.seconds : 0;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		internal static float frameTime;
		public static float timeScale = 1;
		public static float deltaTime => frameTime * timeScale;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The device's input, set from outside: touches, axes, keys held, and mouse buttons pressed in this frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<int> buttonsDown = new HashSet<int>();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene replaces the loaded one at the end of the frame; an unknown one is logged and nothing loads.</summary>
		public static void LoadLevel(int index)
		{
			if (Engine.levels.ContainsKey(index)) Engine.levelToLoad = index;
			else Debug.Log("Level " + index + " is not in the build settings");
		}

		public static void LoadLevel(string name)
		{
			int[] found = Engine.levels.Where(l => l.Value.name == name).Select(l => l.Key).ToArray();
			if (found.Length > 0) Engine.levelToLoad = found[0];
			else Debug.Log("Level '" + name + "' is not in the build settings");
		}
	}

	/// <summary>Saved values, kept for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
