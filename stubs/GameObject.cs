// Stand-in for the Unity engine: GameObject, its components and messages, and the search by tag.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active_self = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active_self; } }
		public bool activeInHierarchy
		{
			get { return active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Deactivating calls no OnDisable, which Unity would.
			if (value == active_self) return;
			active_self = value;
			if (value) Host.activate(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		/// <summary>The object's own components first, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			collect(this, found);
			return found.ToArray();
		}

		static void collect<T>(GameObject go, List<T> found)
		{
			foreach (Component c in go.components)
				if (c is T x) found.Add(x);
			foreach (Transform child in go.transform.children) collect(child.gameObject, found);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is Behaviour b && Host.playing && activeInHierarchy) Host.wake(b);
			return c;
		}

		public void SendMessage(string name) { SendMessage(name, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string name, object value) { SendMessage(name, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string name, SendMessageOptions options) { SendMessage(name, null, options); }

		/// <summary>Calls the method of that name, public or not, on every component of the object.</summary>
		public void SendMessage(string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(name, Host.any);
				if (m == null) continue;
				received = true;
				try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); }
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + this.name + ")");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.scene)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}
