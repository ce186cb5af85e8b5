// Stand-in for the Playblazer backend SDK: the server's profile and app-state store, kept in playblazer.json in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
using UnityEngine;

namespace Playblazer
{
	internal static class PBStore
	{
		internal class Profile
		{
			public string mode;
			public string id;
			public Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			public Dictionary<string, string> state = new Dictionary<string, string>();
		}

		private class Data
		{
			public List<Profile> profiles = new List<Profile>();
		}

		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "playblazer.json"); }
		}

		// Reads the store, lets change work on it, and writes it back if change returns true, holding the file
		// locked throughout so that other processes see each change whole. A missing file is an empty store.
		internal static void Use(Func<List<Profile>, bool> change)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			for (int attempt = 0; ; attempt++)
			{
				FileStream file;
				try
				{
					file = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				}
				catch (IOException) when (attempt < 200)
				{
					Thread.Sleep(10);
					continue;
				}
				using (file)
				{
					Data data = file.Length == 0 ? new Data() : JsonSerializer.Deserialize<Data>(file, options);
					foreach (Profile p in data.profiles)
					{
						p.attributes = new Dictionary<string, string>(p.attributes, StringComparer.OrdinalIgnoreCase);
					}
					if (change(data.profiles))
					{
						file.SetLength(0);
						JsonSerializer.Serialize(file, data, options);
					}
				}
				return;
			}
		}

		internal static Profile Find(List<Profile> profiles, PBUser user)
		{
			return profiles.Find(p => p.mode == user.mode && p.id == user.id);
		}
	}
}
