// Stand-in for the engine's frame loop and services (UnityEngine): time, input, saved values,
// levels, screen, logging and resources, with a small host-facing part (Engine) that steps
// frames, feeds input, reads what the GUI drew and loads the levels that scripts ask for.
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
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double at;
			internal float rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Tuple<Object, double>> pendingDestroys = new List<Tuple<Object, double>>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		public static int frame;
		/// <summary>The level a script asked for; loaded after the frame by SceneBuilder, where the host gives one.</summary>
		public static string requestedLevel;
		public static string loadedLevel;
		public static Action<string> SceneBuilder;
		public static bool quitRequested;
		/// <summary>Whether log lines are also written to standard error.</summary>
		public static bool echo;
		public static List<string> log = new List<string>();
		/// <summary>What the last OnGUI pass, the repaint, drew.</summary>
		public static List<GUIRecord> drawn = new List<GUIRecord>();

		/// <summary>A clean engine: no objects, no saved values, no input, time at 0.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			Physics.touching.Clear();
			Physics.mouseTarget = null;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Input.mouseHeld = false;
			Input.held.Clear();
			Input.touches.Clear();
			Input.mousePosition = Vector3.zero;
			Input.acceleration = Vector3.zero;
			Time.timeScale = 1;
			Time.now = 0;
			Screen.width = 1280;
			Screen.height = 800;
			Random.InitState(0);
			frame = 0;
			requestedLevel = loadedLevel = null;
			SceneBuilder = null;
			quitRequested = echo = false;
			log.Clear();
			drawn.Clear();
		}

		/// <summary>Runs one frame: Awake and Start where due, FixedUpdate and a physics step, Update, coroutines,
		/// Invoke, LateUpdate, the OnGUI passes (layout, a mouse-down where the mouse went down, repaint), then pending
		/// destroys and a requested level load.</summary>
		public static void Step()
		{
			frame++;
			Time.now += Time.deltaTime;
			AwakePending();
			foreach (MonoBehaviour b in Live())
				if (b.awoken && !b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			Physics.Mouse();
			foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate", null);
			Physics.Step();
			foreach (MonoBehaviour b in Live()) Call(b, "Update", null);
			foreach (Coroutine co in coroutines.ToArray())
				if (co.frame < frame && Time.now >= co.resumeAt && IsLive(co.owner) && !Resume(co))
					coroutines.Remove(co);
			foreach (Invocation inv in invokes.ToArray())
				if (IsLive(inv.owner) && Time.now >= inv.at - 1e-6)
				{
					inv.at += inv.rate;
					if (!Call(inv.owner, inv.method, null))
						Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				}
			foreach (MonoBehaviour b in Live()) Call(b, "LateUpdate", null);
			foreach (EventType pass in new[] { EventType.Layout, EventType.MouseDown, EventType.Repaint })
			{
				if (pass == EventType.MouseDown && !Input.GetMouseButtonDown(0)) continue;
				Event.current.type = pass;
				drawn.Clear();
				GUI.used = false;
				foreach (MonoBehaviour b in Live())
				{
					GUI.matrix = Matrix4x4.identity;
					GUI.skin = null;
					GUI.tooltip = "";
					Call(b, "OnGUI", null);
				}
			}
			foreach (var d in pendingDestroys.ToArray())
				if (d.Item2 <= Time.now + 1e-6)
				{
					pendingDestroys.Remove(d);
					DestroyNow(d.Item1);
				}
			if (requestedLevel != null)
			{
				loadedLevel = requestedLevel;
				requestedLevel = null;
				if (SceneBuilder != null)
				{
					foreach (GameObject g in objects.ToArray()) DestroyNow(g);
					SceneBuilder(loadedLevel);
				}
			}
			Input.Clear();
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames && !quitRequested; i++) Step();
		}

		/// <summary>A click at screen pixels from the top left: the mouse goes down for one frame.</summary>
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.mouseDown = Input.mouseHeld = true;
			Step();
			Input.mouseHeld = false;
		}

		/// <summary>A key pressed for one frame.</summary>
		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
			Step();
		}

		/// <summary>A key held by name ("up", "down", "left", "right") for the given frames.</summary>
		public static void Hold(string key, int frames)
		{
			Input.held.Add(key);
			Step(frames);
			Input.held.Remove(key);
		}

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }
		public static List<Touch> touches { get { return Input.touches; } }

		/// <summary>Moves the mouse, with the button held or not, as a drag needs.</summary>
		public static void Mouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			if (held && !Input.mouseHeld) Input.mouseDown = true;
			Input.mouseHeld = held;
		}

		public static void Print(string line)
		{
			log.Add(line);
			if (echo) Console.Error.WriteLine(line);
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToArray(); }

		static bool IsLive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
		static MonoBehaviour[] Live() { return components.OfType<MonoBehaviour>().Where(IsLive).ToArray(); }

		internal static void AwakePending()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
		}

		/// <summary>Calls the named method on every script of the object; false when none has it.</summary>
		internal static bool Send(GameObject go, string method, object arg)
		{
			bool found = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) found |= Call(b, method, arg);
			return found;
		}

		static bool Call(MonoBehaviour b, string method, object arg)
		{
			var key = Tuple.Create(b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
			return true;
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		internal static bool Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				return false;
			}
			co.frame = frame;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.now + w.seconds - 1e-6 : 0;
			return more;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				components.RemoveAll(c => c.gameObject == g || c.destroyed);
				g.transform.SetParentLocal(null);
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				components.Remove(c);
			}
			o.destroyed = true;
			coroutines.RemoveAll(co => co.owner.destroyed);
			invokes.RemoveAll(inv => inv.owner.destroyed);
		}
	}

	/// <summary>One thing that OnGUI drew: a Button, Label or Texture, with its rect on the screen.</summary>
	public class GUIRecord
	{
		public string kind, text, texture, style;
		public GUIStyle styleRef;
		public Rect rect;

		public override string ToString()
		{
			return kind + (texture != null ? " " + texture : "") + (text != null ? " \"" + text + "\"" : "")
				+ (string.IsNullOrEmpty(style) ? "" : " style=" + style) + " at " + rect;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float unscaledDeltaTime { get { return 1 / 60f; } }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();
		internal static bool mouseDown, mouseHeld;

		/// <summary>From the bottom left of the screen.</summary>
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void Clear()
		{
			down.Clear();
			mouseDown = false;
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static float GetAxis(string axisName)
		{
			return axisName == "Horizontal" ? (held.Contains("right") ? 1 : 0) - (held.Contains("left") ? 1 : 0) : 0;
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.requestedLevel = name; }
		public static void OpenURL(string url) { Engine.log.Add("OpenURL " + url); Console.WriteLine("open " + url); }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>A Texture2D when Resources/ beside the program holds a file of that name, else null.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(dir) && Directory.GetFiles(dir).Any(f => Path.GetFileNameWithoutExtension(f) == path);
			return found ? new Texture2D { name = path } : null;
		}
	}
}
