// Stand-in for the Unity engine: the host's part that Unity's API doesn't name. It builds and
// loads scenes, keeps prefabs out of them, runs frames of simulated time and calls the scripts'
// Awake, OnEnable, Start and Update, Invoke and coroutines. Time and Application live here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static bool playing;
		internal static int loaded_level, pending_level = -1;
		static List<string> scene_names = new List<string>();
		static List<Action> scene_builds = new List<Action>();
		static List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine
		{
			public Object owner;
			public IEnumerator steps;
			public float at;
			public int frame;
		}

		/// <summary>Adds a scene to the build, or replaces the one of that name.</summary>
		public static void AddScene(string name, Action build)
		{
			int index = scene_names.IndexOf(name);
			if (index >= 0) scene_builds[index] = build;
			else { scene_names.Add(name); scene_builds.Add(build); }
		}

		internal static int index_of(string name) { return scene_names.IndexOf(name); }

		/// <summary>Takes the object out of the scene: it is not found by tag and never updated.</summary>
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Load(string name) { load(index_of(name)); }

		/// <summary>
		/// Destroys the old scene, makes all the new scene's objects, then calls Awake and OnEnable
		/// for all, then Start.
		/// </summary>
		internal static void load(int index)
		{
			foreach (GameObject go in scene.ToArray()) Object.mark_destroyed(go);
			scene.Clear();
			routines.Clear();
			loaded_level = index;
			playing = false;
			scene_builds[index]();
			playing = true;
			foreach (Behaviour b in behaviours())
				if (!b.awoken) wake(b);
			start_all();
		}

		/// <summary>Runs frames of 1/60 s each, times the time scale.</summary>
		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				Time.deltaTime = Time.timeScale / 60f;
				Time.time += Time.deltaTime;
				start_all();
				foreach (Behaviour b in behaviours())
					if (b.started && b.enabled && b.gameObject.activeInHierarchy) call(b, "Update");
				foreach (Routine r in routines.ToArray())
				{
					if (r.owner is Object o && o.destroyed) routines.Remove(r);
					else if ((r.at < 0 ? r.frame < frame : Time.time >= r.at) && !step(r)) routines.Remove(r);
				}
				if (pending_level >= 0)
				{
					int level = pending_level;
					pending_level = -1;
					load(level);
				}
			}
		}

		static List<Behaviour> behaviours()
		{
			var found = new List<Behaviour>();
			foreach (GameObject go in scene.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Behaviour b) found.Add(b);
			return found;
		}

		static void start_all()
		{
			foreach (Behaviour b in behaviours())
				if (!b.started && b.enabled)
				{
					b.started = true;
					call(b, "Start");
				}
		}

		/// <summary>Awake once, then OnEnable, for each component of an object that has become active.</summary>
		internal static void activate(GameObject go)
		{
			if (!playing || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b) wake(b);
			foreach (Transform child in go.transform.children.ToArray()) activate(child.gameObject);
		}

		internal static void wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				call(b, "Awake");
			}
			if (b.enabled) call(b, "OnEnable");
		}

		static void call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, any, null, Type.EmptyTypes, null);
			if (m != null) guard(() => m.Invoke(target, null));
		}

		/// <summary>An exception in a script's callback is logged, and the frame goes on.</summary>
		static void guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.LogError(e is TargetInvocationException ? e.InnerException : e); }
		}

		/// <summary>Runs the routine to its first yield now, and on from there in later frames.</summary>
		internal static void start(Object owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (step(r)) routines.Add(r);
		}

		static bool step(Routine r)
		{
			bool more = false;
			guard(() => more = r.steps.MoveNext());
			if (!more) return false;
			r.frame = frame;
			r.at = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : -1;
			return true;
		}

		internal static IEnumerator invoke_after(Object owner, string method, float time)
		{
			yield return new WaitForSeconds(time);
			owner.GetType().GetMethod(method, any).Invoke(owner, null);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>Scaled time: it stops while timeScale is 0, and so do Invoke and WaitForSeconds.</summary>
		public static float time, deltaTime, timeScale = 1;
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string identifier = "com.Company.ProductName";
		public static int loadedLevel { get { return Host.loaded_level; } }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		/// <summary>The scene is rebuilt at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.pending_level = index; }

		public static void LoadLevel(string name)
		{
			if (Host.index_of(name) < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(Host.index_of(name));
		}
	}
}
