// Stand-in for the Unity engine (UnityEngine): time, input, Application, PlayerPrefs, Screen, GUI,
// Debug, and the player loop (Engine) that a host uses to load a scene, set input and run frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 1/60 and never multiplied by timeScale; in Unity deltaTime follows the real
		/// frame time and is scaled by timeScale, which this engine loop never applies.
		/// </summary>
		public static float deltaTime = 1 / 60f;
		public static float timeScale = 1;
	}

	public enum KeyCode { UpArrow, LeftArrow, RightArrow, Space, Return, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the host sets: keys held and pressed this frame, touches, tilt.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum SystemLanguage { English, Chinese }

	public static class Application
	{
		/// <summary>
		/// Ignored here: Frame always advances exactly 1/60 s, while Unity paces the player to this
		/// rate.
		/// </summary>
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>Android with GAME_PLATFORM=Android, else a desktop one.</summary>
		public static RuntimePlatform platform
		{
			get { return Environment.GetEnvironmentVariable("GAME_PLATFORM") == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>GAME_DATA_PATH, default the repo's src/.</summary>
		public static string dataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (!string.IsNullOrEmpty(path)) return path.TrimEnd('/');
				for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
					if (File.Exists(Path.Combine(dir.FullName, "src", "Game.csproj"))) return Path.Combine(dir.FullName, "src");
				return Path.Combine(Directory.GetCurrentDirectory(), "src");
			}
		}

		/// <summary>GAME_SAVE_PATH, default a folder under the user's home.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_SAVE_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bikerace");
				Directory.CreateDirectory(path);
				return path.TrimEnd('/');
			}
		}

		/// <summary>At the end of the frame the scene's objects go and the asked one is built.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void Quit() { Engine.quit = true; }

		/// <summary>
		/// Only prints the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("url: " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 x 800 in this stub; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	/// <summary>In memory, loaded from and saved to one plain file in persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				string file = FilePath;
				if (values == null || loadedFrom != file)
				{
					values = new Dictionary<string, string>();
					loadedFrom = file;
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(loadedFrom, lines);
		}

		/// <summary>
		/// Each set, delete or DeleteAll rewrites the file at once; Unity keeps changes in memory
		/// until PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		/// <summary>
		/// All values are stored as text, so GetInt also reads a number written by SetString; Unity
		/// keeps the types apart and returns the default in that case.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int result;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	/// <summary>
	/// Button ignores its rectangle: any button whose label matches the one the host named reports
	/// true for the whole OnGUI pass of that frame, while Unity needs a click inside the rectangle.
	/// </summary>
	public static class GUI
	{
		/// <summary>True in the OnGUI pass after the host pressed the button of that label.</summary>
		public static bool Button(Rect position, string text) { return Engine.pressedButton == text; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	/// <summary>The player loop: loads scenes, runs fixed 1/60 s frames, and hands input to the scripts.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		internal static bool loading;
		internal static int frameCount;
		internal static int level = -1;
		internal static int pendingLevel = -1;
		internal static string pressedButton;
		internal static System.Threading.Thread mainThread;

		/// <summary>Builds the scene of a level; the host sets it.</summary>
		public static Action<int> sceneBuilder;
		public static bool quit;
		public static Action<string> output = System.Console.WriteLine;

		public static int Level { get { return level; } }

		internal static void Print(string line) { output(line); }

		internal static void Error(Exception e)
		{
			Print("error: " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>Back to a fresh player: no scene, time 0, no input, Random fixed by GAME_SEED.</summary>
		public static void Reset()
		{
			mainThread = System.Threading.Thread.CurrentThread;
			objects.Clear();
			toDestroy.Clear();
			overlaps.Clear();
			frameCount = 0;
			Time.time = 0;
			level = pendingLevel = -1;
			quit = false;
			Input.held.Clear();
			Input.down.Clear();
			Input.touches.Clear();
			Input.acceleration = Vector3.zero;
			int seed;
			Random.source = int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out seed) ? new System.Random(seed) : new System.Random();
		}

		public static List<GameObject> Live()
		{
			var live = new List<GameObject>();
			foreach (GameObject go in objects)
				if (go.inScene && !go.destroyed) live.Add(go);
			return live;
		}

		/// <summary>Turns an object and its children into an asset: outside the scene, never found or run.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		/// <summary>Destroys the scene's objects, builds the level, then wakes its active objects.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in Live()) Destroy(go);
			overlaps.Clear();
			level = index;
			pendingLevel = -1;
			loading = true;
			int first = objects.Count;
			try { sceneBuilder(index); }
			finally { loading = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first).ToArray())
				if (go.activeSelf) go.Wake();
		}

		static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is MonoBehaviour mb) mb.StopAllCoroutines();
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components) Destroy(c);
				go.transform.SetParentLocal(null);
				objects.Remove(go);
			}
			else if (!((Component)o).gameObject.destroyed)
				((Component)o).gameObject.components.Remove((Component)o);
		}

		static List<MonoBehaviour> Running()
		{
			var running = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && !c.destroyed) running.Add((MonoBehaviour)c);
			return running;
		}

		static void Call(MonoBehaviour mb, string message)
		{
			if (!mb.destroyed && mb.gameObject.activeSelf && !mb.gameObject.destroyed) mb.Receive(message, null);
		}

		/// <summary>One frame: trigger overlaps, Start, Update, coroutines, OnGUI, then destroys and level loads.</summary>
		public static void Frame(string button = null)
		{
			mainThread = System.Threading.Thread.CurrentThread;
			// No FixedUpdate or LateUpdate pass runs, and OnGUI is sent once per frame, whereas
			// Unity sends it once for each GUI event.
			frameCount++;
			// Counts frames at 60 per second whatever timeScale holds; Unity's Time.time is scaled
			// time and stops advancing at timeScale 0.
			Time.time = (float)(frameCount / 60.0);
			Triggers();
			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour mb in running)
				if (!mb.started && mb.awoken)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in running)
				if (mb.started) Call(mb, "Update");
			foreach (MonoBehaviour mb in Running())
				foreach (Coroutine c in mb.routines.ToArray())
					if (!c.done && c.Due) c.Step();
			pressedButton = button;
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnGUI");
			pressedButton = null;
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (!o.destroyed) Destroy(o);
			}
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
			Input.down.Clear();
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 pa = a.transform.position + a.center, pb = b.transform.position + b.center;
			return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2
				&& Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2
				&& Math.Abs(pa.z - pb.z) < (a.size.z + b.size.z) / 2;
		}

		/// <summary>Two active objects with enabled colliders, one a trigger, whose boxes start to overlap.</summary>
		static void Triggers()
		{
			// Unlike Unity, no Rigidbody is needed and only OnTriggerEnter is sent, never Stay or
			// Exit; boxes are axis-aligned, and their sizes are not scaled by the transform.
			var colliders = new List<Collider>();
			foreach (GameObject go in Live())
			{
				Collider c = go.collider;
				if (go.activeSelf && c != null && c.enabled) colliders.Add(c);
			}
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Overlap(a, b))
					{
						now.Add((a, b));
						if (!overlaps.Contains((a, b))) entered.Add((a, b));
					}
				}
			overlaps.Clear();
			overlaps.UnionWith(now);
			foreach (var pair in entered)
			{
				Enter(pair.Item1.gameObject, pair.Item2);
				Enter(pair.Item2.gameObject, pair.Item1);
			}
		}

		static void Enter(GameObject go, Collider other)
		{
			if (go.destroyed || other.destroyed) return;
			foreach (Component c in go.components.ToArray())
				c.Receive("OnTriggerEnter", other);
		}
	}
}
