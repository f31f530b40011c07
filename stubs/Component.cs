// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string name, SendMessageOptions options) { gameObject.SendMessage(name, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs on while the component is disabled, and stops when its object is destroyed.</summary>
		public void Invoke(string method, float time) { StartCoroutine(Host.invoke_after(this, method, time)); }

		public void StartCoroutine(IEnumerator routine) { Host.start(this, routine); }

		public void StartCoroutine(string method)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(method, Host.any).Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Keeps its place relative to its parent, so a child moves and turns with the parent. Scale is
	/// kept but takes no part in placing children.
	/// </summary>
	public class Transform : Component
	{
		Transform parent_transform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
	}
}
