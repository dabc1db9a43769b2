// Stand-in for the Unity engine (not rebuilt): objects, game objects, components, behaviours and
// transforms, with Unity's rules for destroyed objects, activation and the messages that go with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string name_ = "";
		public virtual string name { get { return name_; } set { name_ = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, while Unity's ToString also adds the type in parentheses, as in
		/// "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj)
				World.destroys.Add(new KeyValuePair<Object, double>(obj, Time.time + t));
		}
		public static T Instantiate<T>(T original) where T : Object { return World.Copy(original, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject go = original as GameObject ?? (original as Component).gameObject;
			return World.Copy(original, go, position, rotation);
		}
	}

	public class GameObject : Object
	{
		internal bool activeSelf_ = true;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		/// <summary>
		/// This stub takes any string as a tag, unlike Unity, which throws when the tag set is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			World.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool InWorld { get { return !destroyed && !prefab; } }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T)
					return c as T;
			return null;
		}
		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			World.InitSerialized(c);
			components.Add(c);
			World.components.Add(c);
			if (InWorld && !World.loading && activeInHierarchy)
				World.Wake(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (activeSelf_ == value)
				return;
			bool live = InWorld && !World.loading;
			List<Component> before = live ? World.LiveIn(this) : null;
			activeSelf_ = value;
			if (!live)
				return;
			List<Component> after = World.LiveIn(this, !value);
			if (value)
			{
				foreach (Component c in after)
					if (!before.Contains(c))
						World.Wake(c);
			}
			else
			{
				foreach (Component c in before)
					if (!after.Contains(c))
						World.Send(c, "OnDisable", null);
			}
		}

		/// <summary>
		/// This stub calls the method on every component even when the object is inactive, and
		/// silently passes over a name that no component has. Unity sends no messages to inactive
		/// objects and, by default, logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				World.Send(c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject gameObject_;
		internal bool awoken, started;
		public GameObject gameObject { get { return gameObject_; } internal set { gameObject_ = value; } }
		public override string name { get { return gameObject_ != null ? gameObject_.name : name_; } set { if (gameObject_ != null) gameObject_.name = value; else name_ = value; } }
		public Transform transform { get { return gameObject_.transform; } }
		public string tag { get { return gameObject_.tag; } set { gameObject_.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject_.GetComponent<T>(); }
		/// <summary>
		/// This stub also finds components on inactive objects, unlike Unity's GetComponentInParent
		/// without arguments, which skips them.
		/// </summary>
		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return null;
		}
		public void SendMessage(string methodName, object value = null) { gameObject_.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool enabled_ = true;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value)
					return;
				bool wasLive = World.IsLive(this);
				enabled_ = value;
				if (!gameObject_ || !gameObject_.InWorld || World.loading)
					return;
				if (!wasLive && World.IsLive(this))
					World.Wake(this);
				else if (wasLive && !value)
					World.Send(this, "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled { get { return enabled_ && gameObject_ && gameObject_.activeInHierarchy; } }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			World.timers.Add(new World.Timer { owner = this, name = methodName, due = Time.time + time, repeat = repeatRate, call = () => World.Call(this, methodName, null, true) });
		}
		public void CancelInvoke(string methodName) { World.timers.RemoveAll(t => t.owner == this && t.name == methodName); }
		public bool IsInvoking(string methodName) { return World.timers.Exists(t => t.owner == this && t.name == methodName); }
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			World.Routine r = new World.Routine { owner = this, name = methodName };
			r.stack.Push(routine);
			World.routines.Add(r);
			World.Resume(r);
			return new Coroutine();
		}
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return StartCoroutine((IEnumerator)World.Call(this, methodName, value, true), methodName);
		}
		/// <summary>Stops the coroutines that StartCoroutine started by this name.</summary>
		public void StopCoroutine(string methodName) { World.routines.RemoveAll(r => r.owner == this && r.name == methodName); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parent_; } set { SetParent(value); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// Only world position and rotation are kept, and localScale stays as it was, unlike Unity,
		/// which also changes localScale to keep the world scale. Moving under a parent of another
		/// activation state sends no OnEnable or OnDisable here, as it does in Unity.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parent_ != null)
				parent_.children.Remove(this);
			parent_ = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public Vector3 lossyScale { get { return parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set
			{
				if (parent_ == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parent_.lossyScale, v = Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.World ? v : rotation * v; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
