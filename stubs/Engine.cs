// Stand-in for the Unity engine's player loop and its services (Time, Screen, Input, Application,
// Debug, PlayerPrefs, Resources, Handheld). No registry serves the engine: this plays its part for
// the game scripts, while the host builds the scenes and hands in the player's taps and keys.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> drawn = new List<string>();
		public static bool quit;
		internal static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;
		internal static float mouseX, mouseY;
		static readonly List<Routine> routines = new List<Routine>();
		static Action<int> buildScene;
		static int frame;
		internal static int nextLevel;

		class Routine {
			public IEnumerator body;
			public int frame;
			public float resumeAt;
		}

		// Starts the game afresh: no saved prefs, time 0, scene 0 built by the host's buildScene.
		public static void Boot (Action<int> build) {
			buildScene = build;
			quit = false;
			frame = 0;
			Time.time = 0;
			PlayerPrefs.values.Clear();
			held.Clear();
			Load(0);
		}

		static void Load (int level) {
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			nextLevel = -1;
			Application.loadedLevel = level;
			buildScene(level);
		}

		public static void Frame () {
			// Time advances by a fixed 0.02 s per frame, so Time.time is the frame count times
			// step, unlike Unity, where it follows real elapsed time.
			Time.time = frame * step;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				Send(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && Time.time + 0.0001f >= routine.resumeAt && !Advance(routine))
					routines.Remove(routine);
			drawn.Clear();
			// OnGUI runs once per behaviour per frame here; Unity may call it several times a
			// frame, once per GUI event.
			foreach (MonoBehaviour behaviour in Behaviours()) {
				GUI.Begin();
				Send(behaviour, "OnGUI");
			}
			foreach (KeyValuePair<float, Object> destroy in destroys.ToArray())
				if (destroy.Key <= Time.time + 0.0001f) {
					destroys.Remove(destroy);
					// Only GameObjects are removed; destroying a component has no effect here,
					// unlike Unity, which removes the component.
					if (destroy.Value is GameObject gameObject && objects.Remove(gameObject))
						Debug.Log("Destroy " + gameObject.name + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
				}
			down.Clear();
			mouseDown = mouseUp = false;
			frame++;
			if (nextLevel >= 0)
				Load(nextLevel);
		}

		// A tap: one frame with the mouse going down, one with it coming up at the point.
		public static void Tap (float x, float y) {
			mouseDown = true;
			Frame();
			mouseUp = true;
			mouseX = x;
			mouseY = y;
			Frame();
		}

		public static void Press (KeyCode key) {
			Hold(key);
			held.Remove(key);
		}

		public static void Hold (KeyCode key) {
			down.Add(key);
			held.Add(key);
			Frame();
		}

		public static void Release (KeyCode key) {
			held.Remove(key);
			Frame();
		}

		public static void Wait (float seconds) {
			for (int i = 0; i < Math.Round(seconds / step); i++)
				Frame();
		}

		internal static void StartCoroutine (IEnumerator body) {
			Routine routine = new Routine { body = body };
			if (Advance(routine))
				routines.Add(routine);
		}

		static bool Advance (Routine routine) {
			if (!routine.body.MoveNext())
				return false;
			routine.frame = frame;
			// Any yield other than WaitForSeconds resumes on the next frame; a yielded nested
			// coroutine is not waited for, unlike Unity.
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.active)
					foreach (Component component in gameObject.components)
						if (component is MonoBehaviour behaviour)
							behaviours.Add(behaviour);
			return behaviours;
		}

		// Messages are called by name, public or private, as the engine does; an exception is logged.
		internal static void Send (Component target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width, height;
	}

	public enum KeyCode { Escape, Space, LeftCommand }

	public static class Input {
		public static bool anyKeyDown { get { return Engine.mouseDown || Engine.down.Count > 0; } }

		public static bool GetKey (KeyCode key) {
			return Engine.held.Contains(key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return Engine.down.Contains(key);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The scene changes after the frame, as in the engine.
		public static void LoadLevel (int index) {
			Debug.Log("LoadLevel " + index);
			Engine.nextLevel = index;
		}

		public static void OpenURL (string url) {
			Debug.Log("OpenURL " + url);
		}

		public static void Quit () {
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run; a missing key reads as 0 or "".
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) {
			return values.TryGetValue(key, out object value) ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			return values.TryGetValue(key, out object value) ? (string)value : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}
	}

	// Textures are the PNG files of src/Resources, copied beside the build.
	public static class Resources {
		public static Object Load (string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			// Only the size is read, from the PNG header fields at byte offsets 16 and 20; no
			// pixel data is loaded, unlike Unity.
			return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) { name = path };
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
			Debug.Log("Activity indicator style " + style);
		}

		public static void StartActivityIndicator () {
			Debug.Log("Activity indicator started");
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AndroidJavaClass { }

	public class AndroidJavaObject { }
}
