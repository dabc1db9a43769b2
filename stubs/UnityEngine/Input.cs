// Stand-in for the Unity engine (not rebuilt): input that a host sets, time, saved preferences,
// logging, the application's scene loading, resources, the screen and the Java bridge.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { None, Space, UpArrow, DownArrow, LeftArrow, RightArrow, A, C, D, E, M, Q, R, S, W, LeftAlt, LeftControl }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly bool[] buttons = new bool[3], lastButtons = new bool[3], frameDown = new bool[3], frameUp = new bool[3];
		static readonly HashSet<KeyCode> frameKeysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled;
		public static List<Touch> touches = new List<Touch>();

		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetMouseButton(int button, bool down) { buttons[button] = down; }

		internal static void Reset()
		{
			held.Clear();
			last.Clear();
			axes.Clear();
			touches.Clear();
			mousePosition = Vector3.zero;
			for (int i = 0; i < 3; i++)
				buttons[i] = lastButtons[i] = false;
			BeginFrame();
		}
		internal static void BeginFrame()
		{
			frameKeysDown.Clear();
			foreach (KeyCode k in held)
				if (!last.Contains(k))
					frameKeysDown.Add(k);
			for (int i = 0; i < 3; i++)
			{
				frameDown[i] = buttons[i] && !lastButtons[i];
				frameUp[i] = !buttons[i] && lastButtons[i];
			}
		}
		internal static void EndFrame()
		{
			last.Clear();
			last.UnionWith(held);
			Array.Copy(buttons, lastButtons, 3);
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return frameKeysDown.Contains(key); }
		public static bool anyKey { get { return held.Count > 0 || buttons[0] || buttons[1] || buttons[2]; } }
		/// <summary>
		/// The host's value; while it has set none (or 0), Horizontal and Vertical read the arrow
		/// keys and A/D, W/S, as Unity's default input settings do.
		/// </summary>
		public static float GetAxis(string name)
		{
			float v;
			// A host value of 0 falls back to the keys, which give a bare -1, 0 or 1 with no
			// smoothing, where Unity's default axes ease toward the key value. An axis name Unity
			// has not set up throws there but gives 0 here.
			if (axes.TryGetValue(name, out v) && v != 0)
				return v;
			if (name == "Horizontal")
				return Pair(KeyCode.RightArrow, KeyCode.D) - Pair(KeyCode.LeftArrow, KeyCode.A);
			if (name == "Vertical")
				return Pair(KeyCode.UpArrow, KeyCode.W) - Pair(KeyCode.DownArrow, KeyCode.S);
			return 0;
		}
		static float Pair(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1 : 0; }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return frameDown[button]; }
		public static bool GetMouseButtonUp(int button) { return frameUp[button]; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		public static float deltaTime, time, unscaledTime;
		public static float timeScale = 1;
		public static int frameCount;
		internal static void Reset() { deltaTime = time = unscaledTime = 0; timeScale = 1; frameCount = 0; }
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;
		/// <summary>Where the values are kept between runs; null keeps them in memory.</summary>
		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				values.Clear();
				if (path == null || !File.Exists(path))
					return;
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p.Length == 3)
						values[p[0]] = p[1] == "i" ? (object)int.Parse(p[2]) : p[2];
				}
			}
		}
		/// <summary>
		/// Runs on every Set and DeleteAll and rewrites the whole file, where Unity writes its
		/// prefs on quit or on PlayerPrefs.Save.
		/// </summary>
		static void Save()
		{
			if (path == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing, where Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { World.RequestScene(name); }
		public static float GetStreamProgressForLevel(string name) { return World.Scenes.ContainsKey(name) ? 1f : 0f; }
	}

	public static class Resources
	{
		public static Object Load(string path) { GameObject go; return World.Prefabs.TryGetValue(path, out go) ? go : null; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 unless a script sets them; Unity's Screen reports the real display.
		/// </summary>
		public static int width = 1280, height = 800;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>The Java bridge: keeps every call made on it, for a run to read.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> Calls = new List<string>();
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			// Only records the call as text; Unity's bridge runs the Java method.
			Calls.Add(className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args, a => a is AndroidJavaObject ? ((AndroidJavaObject)a).className : "" + a)) + ")");
		}
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			// Gives default values, except a new object for getInstance, where Unity returns what
			// the Java method returns.
			return typeof(T) == typeof(AndroidJavaObject) && methodName == "getInstance" ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
	public class AsyncOperation { }

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			World.RequestScene(sceneName);
			return new AsyncOperation();
		}
	}
}

namespace UnityEngine.Advertisements
{
	// Only named in a using; a namespace needs one type to exist.
	public static class Advertisement { }
}
