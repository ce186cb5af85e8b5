// Stand-in for the Unity engine (UnityEngine.GameObject): holds components, a transform and an active flag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		internal bool asset;
		private bool active = true;
		private Transform ownTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, new Type[0])
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			ownTransform = new Transform();
			Attach(ownTransform);
			PlayerLoop.Register(this);
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value != active && !destroyed)
			{
				active = value;
				PlayerLoop.Sync(this);
			}
		}

		internal void Attach(Component component)
		{
			component.owner = this;
			if (component is Transform t && ownTransform != null && t != ownTransform)
			{
				ownTransform.ReplaceWith(t);
				components[components.IndexOf(ownTransform)] = t;
				ownTransform = t;
				return;
			}
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType.IsSubclassOf(typeof(Transform)) && ownTransform.GetType() == componentType)
			{
				return ownTransform;
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			Attach(component);
			PlayerLoop.Added(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToArray())
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in PlayerLoop.Objects())
			{
				if (go.activeInHierarchy && Matches(go.transform, name.TrimStart('/'), name.StartsWith("/")))
				{
					return go;
				}
			}
			return null;
		}

		private static bool Matches(Transform t, string path, bool rooted)
		{
			int slash = path.LastIndexOf('/');
			if (slash < 0)
			{
				return t.name == path && (!rooted || t.parent == null);
			}
			return t.name == path.Substring(slash + 1) && t.parent != null && Matches(t.parent, path.Substring(0, slash), rooted);
		}
	}
}
