// Stand-in for the Unity engine: Object, the base of all that a scene holds, with Instantiate,
// Destroy and FindObjectOfType. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.destroyed, b_null = (object)b == null || b.destroyed;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies the whole hierarchy with its components and their field values. References that
		/// point inside the copied hierarchy are pointed at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here and a component makes this cast throw, while
			// Unity's Instantiate also takes a component and returns its copy on a copied
			// GameObject.
			GameObject copy = copy_hierarchy((GameObject)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(Host.any | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, remap(f.GetValue(pair.Key), map));
			Host.activate(copy);
			return copy;
		}

		static GameObject copy_hierarchy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, active_self = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in original.transform.children)
				copy_hierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
			if (value is Object[] array)
			{
				var copies = (Object[])array.Clone();
				for (int i = 0; i < copies.Length; i++) copies[i] = (Object)remap(copies[i], map);
				return copies;
			}
			return value;
		}

		/// <summary>The object goes at the end of the frame, or after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// A component makes this cast throw, while Unity's Destroy takes one and removes just
			// that component.
			Host.start(null, destroy_after((GameObject)obj, t));
		}

		static IEnumerator destroy_after(GameObject obj, float t)
		{
			yield return new WaitForSeconds(t);
			if (obj == null) yield break;
			if (obj.transform.parent != null) obj.transform.parent.children.Remove(obj.transform);
			mark_destroyed(obj);
		}

		internal static void mark_destroyed(GameObject obj)
		{
			obj.destroyed = true;
			Host.scene.Remove(obj);
			foreach (Component c in obj.components) c.destroyed = true;
			foreach (Transform child in obj.transform.children) mark_destroyed(child.gameObject);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}
}
