// Stand-in for the Unity engine (UnityEngine.Object): base of engine objects; equals null once destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private static int nextId;
		private readonly int instanceId = ++nextId;
		internal bool destroyed;
		private string objectName;

		public virtual string name
		{
			get { return objectName ?? ""; }
			set { objectName = value; }
		}

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a);
			bool bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Instantiate(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T clone = (T)Cloner.Clone(original, parent);
			Transform t = clone is GameObject go ? go.transform : clone is Component c ? c.transform : null;
			if (t != null)
			{
				t.position = position;
			}
			return clone;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is GameObject g ? g : target is Component c ? c.gameObject : null;
			if (go != null)
			{
				go.transform.root.gameObject.persistent = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in PlayerLoop.FindAll(type, false))
			{
				return o;
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in PlayerLoop.FindAll(typeof(T), false))
			{
				found.Add((T)o);
			}
			return found.ToArray();
		}
	}
}

namespace UnityEngine
{
	// Instantiate: copies a GameObject with its components (shallow field copy) and children; references inside the copy point to the copy.
	internal static class Cloner
	{
		private static readonly System.Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original is GameObject g ? g : original is Component c ? c.gameObject : null;
			if (source == null)
			{
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(original, null);
				copy.destroyed = false;
				return copy;
			}
			System.Collections.Generic.Dictionary<Object, Object> map = new System.Collections.Generic.Dictionary<Object, Object>();
			System.Collections.Generic.List<Component> copies = new System.Collections.Generic.List<Component>();
			GameObject clone = null;
			PlayerLoop.Build(() =>
			{
				clone = Copy(source, parent, map, copies);
				clone.name = source.name + "(Clone)";
				foreach (Component copy in copies)
				{
					CopyFields(copy, map);
				}
			});
			return map[original];
		}

		private static GameObject Copy(GameObject source, Transform parent, System.Collections.Generic.Dictionary<Object, Object> map, System.Collections.Generic.List<Component> copies)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.SetActive(source.activeSelf);
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component copy = c is Transform && c.GetType() == typeof(Transform) ? go.transform : go.AddComponent(c.GetType());
				map[c] = copy;
				copies.Add(copy);
				if (c is Transform t)
				{
					go.transform.localPosition = t.localPosition;
					go.transform.localScale = t.localScale;
				}
				if (c is Behaviour b)
				{
					((Behaviour)copy).enabled = b.enabled;
				}
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				Copy(child.gameObject, go.transform, map, copies);
			}
			go.transform.SetParent(parent, false);
			return go;
		}

		private static void CopyFields(Component copy, System.Collections.Generic.Dictionary<Object, Object> map)
		{
			Component original = null;
			foreach (System.Collections.Generic.KeyValuePair<Object, Object> pair in map)
			{
				if (ReferenceEquals(pair.Value, copy))
				{
					original = (Component)pair.Key;
				}
			}
			for (System.Type t = copy.GetType(); System.Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
			{
				foreach (System.Reflection.FieldInfo field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(original);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
					{
						value = mapped;
					}
					field.SetValue(copy, value);
				}
			}
		}
	}
}
