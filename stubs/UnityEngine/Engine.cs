// Stand-in for the Unity engine (4.x API), not the engine itself: the frame loop that a host (the
// example, the tests) registers scenes with and runs, with time, input, saved data and physics queries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Log = Console.Out;
		public static float frameTime = 1 / 30f;
		public static int frameCount { get; private set; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static int? levelToLoad;

		// The active objects of the scene.
		public static IEnumerable<GameObject> Objects => objects.Where(g => g.activeInHierarchy).ToList();

		public static void Register(int index, Action build) => scenes[index] = build;

		// Takes an object and its children out of the scene: Find, tags, raycasts and frames don't see them.
		public static GameObject Prefab(GameObject root)
		{
			foreach (var t in Tree(root.transform)) objects.Remove(t.gameObject);
			return root;
		}

		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); destroys.Clear(); scenes.Clear(); touching.Clear();
			levelToLoad = null; frameCount = 0; Time.now = 0; Time.timeScale = 1;
			Input.mousePosition = Input.acceleration = Vector3.zero; Input.held = Input.down = false; Input.inputString = "";
			PlayerPrefs.file = null;
		}

		public static void LoadLevel(int index)
		{
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Kill(g);
			coroutines.Clear(); destroys.Clear(); touching.Clear();
			scenes[index]();
			Log.WriteLine("scene " + index + " loaded");
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (var b in Behaviours())
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var body in Objects.Select(g => g.rigidbody).Where(r => r).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			Triggers();
			var cam = Camera.main;
			if (Input.GetMouseButtonDown(0) && cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit, float.PositiveInfinity))
				Send(hit.collider.gameObject, "OnMouseDown");
			Each("Update");
			foreach (var a in Objects.SelectMany(g => g.components.OfType<Animation>()).ToList())
				if (a && a.gameObject.activeInHierarchy) a.Tick();
			foreach (var c in coroutines.ToList())
				if (!c.done && c.Ready) c.Step();
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			foreach (var g in Objects.Where(g => g.camera)) Send(g, "OnPreCull");
			GUI.drawn.Clear();
			GUI.used = false;
			foreach (var b in Behaviours())
				if (Live(b) && b.started) { GUI.Begin(); GUI.by = b.GetType().Name; Call(b, "OnGUI"); }
			foreach (var d in destroys.Where(d => d.at <= Time.now + 1e-6).ToList())
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
			Input.down = false;
			Input.inputString = "";
			if (levelToLoad is int level) { levelToLoad = null; LoadLevel(level); }
		}

		static List<MonoBehaviour> Behaviours() => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		static void Each(string method)
		{
			foreach (var b in Behaviours())
				if (Live(b) && b.started) Call(b, method);
		}

		static void Send(GameObject g, string method, object arg = null)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
				if (Live(b)) Call(b, method, arg);
		}

		// Calls the method if the behaviour has it; one that returns IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour b, string method, object arg = null)
		{
			var key = (b.GetType(), method, arg != null);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, arg == null ? Type.EmptyTypes : new[] { arg.GetType() }, null);
			if (m == null) return false;
			try
			{
				if (m.Invoke(b, arg == null ? null : new[] { arg }) is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		internal static void LogException(Exception e) =>
			Log.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

		internal static void StopCoroutines(GameObject g)
		{
			foreach (var c in coroutines)
				if (c.owner.transform.IsChildOf(g.transform)) c.done = true;
		}

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree)).ToList();

		static void Kill(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				StopCoroutines(g);
				foreach (var t in Tree(g.transform))
				{
					objects.Remove(t.gameObject);
					t.gameObject.destroyed = true;
					t.gameObject.components.ForEach(c => c.destroyed = true);
				}
				g.transform.Attach(null);
			}
			else
			{
				var c = (Component)o;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		// OnTriggerEnter to both sides when a trigger's bounds first overlap another collider's.
		static void Triggers()
		{
			var colliders = Physics.Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Unlike Unity, neither side needs a Rigidbody, and OnTriggerStay and OnTriggerExit
			// are never sent.
			foreach (var t in colliders.Where(c => c.isTrigger))
				foreach (var o in colliders)
					if (o != t && t.bounds.Intersects(o.bounds) && now.Add((t, o)) && !touching.Contains((t, o)))
					{
						Send(t.gameObject, "OnTriggerEnter", o);
						Send(o.gameObject, "OnTriggerEnter", t);
					}
			touching = now;
		}
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders() => Engine.Objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);

		// The nearest collider whose bounds the ray crosses within distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			foreach (var c in Colliders())
				if (c.bounds.IntersectRay(ray, out var d) && d <= distance && (hitInfo.collider == null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = d };
			return hitInfo.collider != null;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// Set by the host.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static string inputString = "";
		internal static bool held, down;

		/// <summary>
		/// In this stub only button 0 ever reports a press; Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;

		public static void Press(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			held = down = true;
		}

		public static void Release() => held = false;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 854x480 and writable here, while Unity reads the size of the window and gives
		/// no setter.
		/// </summary>
		public static int width = 854, height = 480;
	}

	public static class SystemInfo
	{
		public static string deviceName => Environment.MachineName;
	}

	// Kept in the file that the host names, else in memory.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string path;

		public static string file
		{
			set
			{
				path = value;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t', 2)))
						values[line[0]] = line[1];
			}
		}

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
		public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetString(string key, string value) => Set(key, value);
		public static void DeleteAll() { values.Clear(); Save(); }
		/// <summary>
		/// Every Set rewrites the whole file at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, string value) { values[key] = value; Save(); }
		static void Save() { if (path != null) File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value)); }
	}

	public static class Application
	{
		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log.WriteLine("open " + url);
		// Unity loads it at the end of the frame.
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
	}

	public static class Debug
	{
		// Unity draws it in its editor only.
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
