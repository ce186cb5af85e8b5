// Stand-in for the Unity engine (UnityEngine.WWW): a GET through the stand-in's UnityWebRequest; a coroutine that yields it waits until it is done.
using System;
using System.Net;
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly UnityWebRequest request;

		public WWW(string url)
		{
			request = UnityWebRequest.Get(url);
			request.SendWebRequest();
		}

		public override bool keepWaiting
		{
			get { return !request.isDone; }
		}

		public bool isDone
		{
			get { return request.isDone; }
		}

		public byte[] bytes
		{
			get { return request.isDone ? request.downloadHandler.data ?? new byte[0] : new byte[0]; }
		}

		public string text
		{
			get { return request.isDone ? request.downloadHandler.text ?? "" : ""; }
		}

		// Nothing is decoded: the size is read from a PNG's header; other data gives an 8x8 texture, as Unity gives for data it cannot read.
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				{
					return new Texture2D(ReadInt(b, 16), ReadInt(b, 20));
				}
				return new Texture2D(8, 8);
			}
		}

		private static int ReadInt(byte[] b, int at)
		{
			return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		public void Dispose()
		{
			request.Dispose();
		}
	}
}
