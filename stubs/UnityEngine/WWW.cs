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

		public string text
		{
			get { return request.isDone ? request.downloadHandler.text ?? "" : ""; }
		}

		public Texture2D texture
		{
			get { return new Texture2D(); }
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
