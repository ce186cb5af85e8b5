// Stand-in for the Playblazer backend SDK (Playblazer.PBAppState): a user's app-state entries as the server returns them.
using System.Collections.Generic;

namespace Playblazer
{
	public class PBAppState
	{
		public class Entry
		{
			public string key;
			public string value;
		}

		public List<Entry> entries = new List<Entry>();

		internal PBAppState(IEnumerable<KeyValuePair<string, string>> state)
		{
			foreach (KeyValuePair<string, string> pair in state)
			{
				entries.Add(new Entry { key = pair.Key, value = pair.Value });
			}
		}
	}
}
