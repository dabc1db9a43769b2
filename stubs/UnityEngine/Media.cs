// Stand-in for the Unity engine (not rebuilt): animation, sound, particles, lights, cameras and the
// legacy GUI elements. Nothing is drawn or heard; each records its state for the scripts to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { public float length = 1; }
	public class Renderer : Component { }
	public class LineRenderer : Renderer { }

	public class Animator : Behaviour
	{
		struct AnimEvent { public string state, method; public float time; }
		readonly List<AnimEvent> events = new List<AnimEvent>();
		public float speed = 1;
		public bool applyRootMotion;
		public string state = "";
		public readonly List<string> Triggers = new List<string>();

		/// <summary>An animation event as a clip carries it: the method is sent that long after the state starts.</summary>
		public void AddEvent(string state, float time, string method) { events.Add(new AnimEvent { state = state, time = time, method = method }); }
		/// <summary>
		/// Plays the state with the trigger's own name at once, where Unity sets a parameter for
		/// the controller's transitions to read.
		/// </summary>
		public void SetTrigger(string name)
		{
			Triggers.Add(name);
			Play(name);
		}
		public void Play(string name)
		{
			state = name;
			foreach (AnimEvent e in events)
				if (e.state == name)
				{
					string method = e.method;
					World.timers.Add(new World.Timer { owner = this, due = Time.time + e.time, repeat = -1, call = () => { if (enabled && state == name) gameObject.SendMessage(method); } });
				}
		}
		public void Play(int layer) { Play("Default"); }
		public void Rebind() { state = ""; }
	}

	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing = "";
		public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float until = -1;
		/// <summary>
		/// Nothing sounds; isPlaying stays true for the clip's length in unscaled time, then turns
		/// false.
		/// </summary>
		public void Play()
		{
			until = Time.unscaledTime + (clip ? clip.length : 0);
		}
		public void Stop() { until = -1; }
		public bool isPlaying { get { return Time.unscaledTime < until; } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour { public float intensity = 1; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public int cullingMask = -1;
		public float[] layerCullDistances = new float[32];
		public static Camera main
		{
			get
			{
				foreach (Component c in World.components)
					if (c is Camera && c.gameObject.tag == "MainCamera" && World.IsLive(c))
						return (Camera)c;
				return null;
			}
		}
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
	}

	public class GUIElement : Behaviour
	{
		/// <summary>Pixels, placed at the object's position given as a fraction of the screen.</summary>
		public Rect pixelInset;
		/// <summary>
		/// The camera argument is ignored; the screen size is always Screen's.
		/// </summary>
		public Rect GetScreenRect(Camera camera = null)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
	}
}
