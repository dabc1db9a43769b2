// Stand-in for the Unity engine's player loop (not rebuilt): the one static world of objects, the
// messages sent to scripts, Invoke timers, coroutines, Instantiate's copies, destroys and scene
// loading. A host registers scene builders and prefabs and steps frames of a fixed length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class World
	{
		internal class Timer { public Component owner; public string name; public double due; public float repeat; public Action call; }
		internal class Routine { public MonoBehaviour owner; public string name; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double due; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static bool loading;
		static string pendingScene;
		static readonly List<GameObject> scenePrefabs = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Scene builders by scene name; a builder creates the scene's objects in code.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Prefabs that Resources.Load answers, by name.</summary>
		public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		/// <summary>Exceptions thrown by scripts' callbacks: logged, and the frame went on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The current scene's objects, destroyed ones left out.</summary>
		public static GameObject[] SceneObjects { get { return objects.FindAll(o => o.InWorld).ToArray(); } }

		/// <summary>Keeps a built object tree out of every scene until Instantiate copies it.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			if (loading && !scenePrefabs.Contains(go))
				scenePrefabs.Add(go);
			go.prefab = true;
			foreach (Transform t in go.transform)
				MakePrefab(t.gameObject);
			return go;
		}

		public static void Reset()
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			components.Clear();
			destroys.Clear();
			timers.Clear();
			routines.Clear();
			scenePrefabs.Clear();
			iTween.Clear();
			Scenes.Clear();
			Prefabs.Clear();
			Exceptions.Clear();
			pendingScene = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.FilePath = null;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (go.InWorld && go.transform.parent == null)
					DestroyNow(go);
			foreach (GameObject go in scenePrefabs)
				MarkDestroyed(go);
			scenePrefabs.Clear();
			timers.Clear();
			routines.Clear();
			destroys.Clear();
			iTween.Clear();
			Compact();
			Application.loadedLevelName = name;
			loading = true;
			try
			{
				Scenes[name]();
			}
			finally
			{
				loading = false;
			}
			foreach (Component c in components.ToArray())
				if (!c.awoken && c.gameObject.InWorld && c.gameObject.activeInHierarchy)
					Wake(c);
		}

		/// <summary>One frame: Start, Update, invokes and coroutines, tweens, physics, LateUpdate, destroys, scene load.</summary>
		public static void Step(float dt)
		{
			// FixedUpdate is never sent in this stub, and physics with its contact messages runs
			// after Update and the coroutines. Unity runs FixedUpdate, physics and the collision
			// and trigger messages before Update.
			Time.Advance(dt);
			Input.BeginFrame();
			Component[] snap = components.ToArray();
			foreach (Component c in snap)
				if (c is MonoBehaviour && Live(c) && !c.started)
				{
					c.started = true;
					Send(c, "Start", null);
				}
			foreach (Component c in snap)
				if (c is MonoBehaviour && c.started && Live(c))
					Send(c, "Update", null);
			RunTimers();
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (Time.frameCount > r.frame && Time.time >= r.due - 1e-6)
					Resume(r);
			}
			iTween.Tick(Time.deltaTime);
			PhysicsStep(Time.deltaTime);
			foreach (Component c in snap)
				if (c is MonoBehaviour && c.started && Live(c))
					Send(c, "LateUpdate", null);
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= Time.time + 1e-6)
				{
					destroys.Remove(d);
					if (d.Key is GameObject)
						DestroyNow((GameObject)d.Key);
					else if (d.Key)
						DestroyComponent((Component)d.Key);
				}
			Input.EndFrame();
			Compact();
			if (pendingScene != null)
				LoadScene(pendingScene);
		}

		static void RunTimers()
		{
			while (true)
			{
				Timer next = null;
				foreach (Timer t in timers)
					if (t.due <= Time.time + 1e-6 && (next == null || t.due < next.due))
						next = t;
				if (next == null)
					return;
				timers.Remove(next);
				if (!next.owner || !next.owner.gameObject)
					continue;
				if (next.repeat > 0)
				{
					next.due += next.repeat;
					timers.Add(next);
				}
				next.call();
			}
		}

		internal static void Resume(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e, r.owner.GetType().Name + " coroutine");
					break;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				r.frame = Time.frameCount;
				r.due = Time.time;
				if (top.Current is IEnumerator)
				{
					r.stack.Push((IEnumerator)top.Current);
					continue;
				}
				if (top.Current is WaitForSeconds)
					r.due = Time.time + ((WaitForSeconds)top.Current).seconds;
				return;
			}
			routines.Remove(r);
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		/// <summary>
		/// Only OnDisable is sent. Unlike Unity, this stub never sends OnDestroy to destroyed
		/// objects or components, nor to those of a scene being unloaded.
		/// </summary>
		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Component c in LiveIn(go))
				Send(c, "OnDisable", null);
			MarkDestroyed(go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform t in go.transform.children)
				MarkDestroyed(t.gameObject);
		}

		static void DestroyComponent(Component c)
		{
			if (Live(c))
				Send(c, "OnDisable", null);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static bool IsLive(Component c)
		{
			Behaviour b = c as Behaviour;
			return !c.destroyed && c.gameObject && c.gameObject.InWorld && c.gameObject.activeInHierarchy && (b == null || b.enabled);
		}

		static bool Live(Component c) { return c.awoken && IsLive(c); }

		/// <summary>The components in a tree that are active and enabled; woken ones only, if asked.</summary>
		internal static List<Component> LiveIn(GameObject go, bool awoken = true)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in go.components)
				if (awoken ? Live(c) : IsLive(c))
					list.Add(c);
			foreach (Transform t in go.transform.children)
				list.AddRange(LiveIn(t.gameObject, awoken));
			return list;
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake", null);
			}
			if (IsLive(c))
				Send(c, "OnEnable", null);
		}

		static void WakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed && go.activeInHierarchy)
					Wake(c);
			foreach (Transform t in go.transform.children.ToArray())
				WakeTree(t.gameObject);
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (mi.Name == name && mi.GetParameters().Length <= 1)
					{
						m = mi;
						break;
					}
			methods[key] = m;
			return m;
		}

		internal static void Send(Component c, string name, object arg) { Call(c, name, arg, false); }

		internal static object Call(object target, string name, object arg, bool required)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
			{
				if (required)
					Debug.Log("Trying to call method " + target.GetType().Name + "." + name + ": it does not exist");
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { ps[0].ParameterType == typeof(float) && arg != null ? Convert.ToSingle(arg) : arg };
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, target.GetType().Name + "." + name);
				return null;
			}
		}

		internal static void Report(Exception e, string where)
		{
			Exceptions.Add(e);
			Console.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Serialized List, array and string fields start empty, as scene loading gives them.</summary>
		internal static void InitSerialized(Component c)
		{
			// Unity does not serialize public fields marked [NonSerialized], so it leaves them
			// null, yet this stub fills them too.
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null || f.IsInitOnly)
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(string))
						f.SetValue(c, "");
					else if (ft.IsArray)
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		internal static T Copy<T>(T original, GameObject src, Vector3? position = null, Quaternion? rotation = null) where T : Object
		{
			if (src == null)
				src = original as GameObject ?? (original as Component).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject dst = CloneTree(src, map);
			// Every instance field of each copied component is carried over, private and
			// unserialized ones included, unlike Unity's Instantiate, which copies only serialized
			// fields. Remap gives arrays and generic lists fresh copies but shares objects of any
			// other class, where Unity duplicates serializable plain classes held in serialized
			// fields.
			foreach (KeyValuePair<object, object> p in map)
				if (p.Key is Component && !(p.Key is Transform))
					for (Type t = p.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							f.SetValue(p.Value, Remap(f.GetValue(p.Key), map));
			dst.name = src.name + "(Clone)";
			if (position.HasValue)
			{
				dst.transform.position = position.Value;
				dst.transform.rotation = rotation.Value;
			}
			if (!loading && dst.activeSelf)
				WakeTree(dst);
			return original is GameObject ? dst as T : (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.activeSelf_ = src.activeSelf_;
			dst.tag = src.tag;
			dst.layer = src.layer;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.gameObject = dst;
					dst.components.Add(n);
					components.Add(n);
					map[c] = n;
				}
			foreach (Transform t in src.transform.children)
				CloneTree(t.gameObject, map).transform.SetParent(dst.transform, false);
			return dst;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			if (map.TryGetValue(v, out m))
				return m;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v)
					l.Add(Remap(o, map));
				return l;
			}
			return v;
		}
	}
}
