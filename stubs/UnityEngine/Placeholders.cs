// Stand-in for the Unity engine's serialized scene data: fills a script's empty serialized fields with blank objects, as a scene with blank placeholders would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public static class Placeholders
	{
		private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<(Type, string), int> lengths = new Dictionary<(Type, string), int>();
		private static readonly HashSet<(Type, string)> empty = new HashSet<(Type, string)>();

		// An array or list field of that script gets this many blank elements (else it stays empty).
		public static void SetArrayLength(Type componentType, string field, int length)
		{
			lengths[(componentType, field)] = length;
		}

		// That field of that script stays None, as a scene leaves a reference that the code sets at run time.
		public static void LeaveEmpty(Type componentType, string field)
		{
			empty.Add((componentType, field));
		}

		internal static bool IsSerialized(FieldInfo field)
		{
			return (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsDefined(typeof(NonSerializedAttribute), false) && !field.IsInitOnly && !field.IsLiteral;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				chain.Insert(0, t);
			}
			foreach (Type t in chain)
			{
				foreach (FieldInfo field in t.GetFields(FieldFlags))
				{
					if (IsSerialized(field))
					{
						yield return field;
					}
				}
			}
		}

		// Fills the empty serialized fields of a game script (engine components keep theirs).
		public static void Fill(Component component)
		{
			FillFields(component, component.GetType(), component.gameObject, 0);
		}

		private static void FillFields(object target, Type owner, GameObject go, int depth)
		{
			foreach (FieldInfo field in SerializedFields(target.GetType()))
			{
				object value = field.GetValue(target);
				object filled = Value(field.FieldType, value, owner, field.Name, go, depth);
				if (!ReferenceEquals(filled, value))
				{
					field.SetValue(target, filled);
				}
			}
		}

		private static object Value(Type type, object value, Type owner, string name, GameObject go, int depth)
		{
			lengths.TryGetValue((owner, name), out int length);
			if (empty.Contains((owner, name)))
			{
				return value;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return value ?? Blank(type, name, go, owner != null);
			}
			if (type == typeof(string))
			{
				return value ?? "";
			}
			if (type.IsArray && type.GetArrayRank() == 1)
			{
				Array array = value as Array;
				if (array != null && (array.Length > 0 || length == 0))
				{
					// Elements that the scene set in part get their other serialized fields filled too.
					for (int i = 0; i < array.Length && !typeof(Object).IsAssignableFrom(type.GetElementType()); i++)
					{
						array.SetValue(Value(type.GetElementType(), array.GetValue(i), null, name + i, go, depth + 1), i);
					}
					return value;
				}
				array = Array.CreateInstance(type.GetElementType(), length);
				for (int i = 0; i < length; i++)
				{
					array.SetValue(Value(type.GetElementType(), null, null, name + i, go, depth + 1), i);
				}
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value ?? (IList)Activator.CreateInstance(type);
				for (int i = list.Count; i < length; i++)
				{
					list.Add(Value(type.GetGenericArguments()[0], null, null, name + i, go, depth + 1));
				}
				return list;
			}
			if (depth < 5 && type.IsClass && !type.IsGenericType && type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(type))
			{
				value = value ?? Activator.CreateInstance(type);
				FillFields(value, type, go, depth + 1);
			}
			return value;
		}

		// A blank engine object of that type: a GameObject (child of parent, or an asset when parent is null), a component on one
		// (for a game script, the scene's own one when reuse), or an empty asset.
		internal static Object Blank(Type type, string name, GameObject parent, bool reuse)
		{
			if (type.IsAbstract)
			{
				return null;
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (reuse && type != typeof(GameObject) && type.Assembly != typeof(Object).Assembly)
				{
					foreach (Object existing in PlayerLoop.FindAll(type, true))
					{
						return existing;
					}
				}
				GameObject go = new GameObject(name);
				if (parent != null)
				{
					// Each blank object sits in its own holder (as a UI object in its canvas), so the code's
					// x.transform.parent.gameObject.SetActive(false) hides that object and not the script's own.
					GameObject holder = new GameObject(name + "Parent");
					holder.transform.SetParent(parent.transform, false);
					go.transform.SetParent(holder.transform, false);
				}
				else
				{
					go.asset = true;
					go.persistent = true;
				}
				if (type == typeof(GameObject))
				{
					return go;
				}
				Component component = go.GetComponent(type) ?? go.AddComponent(type);
				if (component is MonoBehaviour)
				{
					Fill(component);
				}
				return component;
			}
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
			{
				return null;
			}
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = name;
			return blank;
		}
	}
}
