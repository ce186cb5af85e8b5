// Stand-in for the Unity engine (UnityEngine.Resources): text assets come from Resources/ beside the program; other assets are blank.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly string[] extensions = { ".txt", ".json", ".csv", ".bytes", ".xml" };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string extension in extensions)
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
					if (File.Exists(file))
					{
						return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
					}
				}
				return null;
			}
			// Non-text types get a new blank here; Unity returns null when no asset exists.
			return type == typeof(Object) ? null : Placeholders.Blank(type, Path.GetFileName(path), null, false);
		}
	}
}
