// Stand-in for the Unity engine (UnityEngine.TextAsset): a text file loaded by Resources.Load.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly byte[] data;

		internal TextAsset(byte[] data)
		{
			this.data = data;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); }
		}

		public override string ToString()
		{
			return text;
		}
	}
}
