// Stand-in for the Unity engine: the frame loop, scene loading, input, time, screen and saved settings.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum SystemLanguage { English, Chinese }
	public enum KeyCode { W, S, Escape, Home }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static bool isEditor;
		public static string loadedLevelName { get; private set; }

		// The host's part: it builds a scene by name, runs the frames and stops once the game quit.
		public static System.Action<string> sceneBuilder;
		public static bool quitting;

		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static string levelToLoad;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void Quit()
		{
			PlayerPrefs.Save();
			quitting = true;
		}

		// One frame: Start for new scripts, then FixedUpdate, Update, due coroutines and invokes,
		// LateUpdate and OnGUI, each only on active objects; then a pending level load.
		public static void Frame()
		{
			List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts)
			{
				if (script.running && !script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			}
			Send(scripts, "FixedUpdate");
			Send(scripts, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.due <= Time.frame && coroutines.Contains(c) && c.owner.running)
					c.Resume();
			}
			Send(scripts, "LateUpdate");
			Send(scripts, "OnGUI");
			Input.EndFrame();
			Time.frame++;
			if (levelToLoad != null)
			{
				GameObject.scene.Clear();
				coroutines.Clear();
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				sceneBuilder(loadedLevelName);
			}
		}

		static void Send(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started && script.running)
					script.Call(message);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		internal static int frame;
	}

	public static class Screen
	{
		public static int width = 1200;
		public static int height = 800;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host says what is held; Down and Up come from the frame before.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] mouseHeld = new bool[3];
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		static bool[] mouseBefore = new bool[3];
		static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld[button] && !mouseBefore[button]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysBefore.Contains(key) && !keysHeld.Contains(key); }

		// A touch begins or moves for one frame, then stays; an ended touch is gone the next frame.
		internal static void EndFrame()
		{
			mouseBefore = (bool[])mouseHeld.Clone();
			keysBefore = new HashSet<KeyCode>(keysHeld);
			touches = touches.Where(t => t.phase != TouchPhase.Ended)
				.Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
		}
	}

	// Settings kept in a key/value file, read on first use and written by Save.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		// A new path is read afresh on the next use.
		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	// The art is missing: every resource is a blank texture named by its path.
	public static class Resources
	{
		public static Object Load(string path) { return new Texture2D { name = path }; }
	}
}
