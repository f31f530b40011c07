// Stand-in for the Unity engine: saved values, the log, the screen and render settings, and the
// components that draw, animate, play sound or fall. Nothing is drawn and no sound is heard: each
// keeps what it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Saved values, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int default_value = 0) { return values.TryGetValue(key, out int v) ? v : default_value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight, fogColor;
		public static float fogDensity;
	}

	public class Camera : Behaviour
	{
		/// <summary>The active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class Material : Object { }

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// Only records the clip and ignores the volume; nothing is heard, where Unity plays the
		/// clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volume = 1) { played.Add(clip); }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>Straight lines between its keys, and the end values beyond them.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Length - 1].value;
		}
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// A state made on first lookup has length 0, where Unity reports the length of the
				// named clip.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// Both do nothing here, where Unity would start or blend the named clip.
		/// </summary>
		public void Play(string name) { }
		public void CrossFade(string name, float fade_length) { }
	}

	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	/// <summary>Falls under gravity from the moment it is added.</summary>
	public class Rigidbody : Behaviour
	{
		Vector3 velocity;

		/// <summary>
		/// Runs in Update with no collisions, mass or drag, where Unity steps physics at a fixed
		/// rate and lets colliders stop the fall.
		/// </summary>
		void Update()
		{
			velocity.y -= 9.81f * Time.deltaTime;
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	/// <summary>An axis-aligned box around the object's position.</summary>
	public class BoxCollider : Component
	{
		public Vector3 center, size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public BoxCollider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest box of an active object that the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider box)
						{
							Vector3 low = go.transform.position + box.center - box.size / 2, high = low + box.size;
							float enter = 0, leave = float.MaxValue;
							if (slab(origin.x, d.x, low.x, high.x, ref enter, ref leave) && slab(origin.y, d.y, low.y, high.y, ref enter, ref leave)
								&& slab(origin.z, d.z, low.z, high.z, ref enter, ref leave) && enter < nearest)
							{
								nearest = enter;
								hit.point = origin + d * enter;
								hit.collider = box;
							}
						}
			return hit.collider != null;
		}

		static bool slab(float origin, float direction, float low, float high, ref float enter, ref float leave)
		{
			if (direction == 0) return origin >= low && origin <= high;
			float a = (low - origin) / direction, b = (high - origin) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			leave = Math.Min(leave, Math.Max(a, b));
			return enter <= leave;
		}
	}

	public class HideInInspector : Attribute { }

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
