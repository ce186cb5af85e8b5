// Stand-in for Firebase Cloud Messaging (push): a stable local registration token is handed to each token listener; topic subscriptions are recorded and printed; no message ever arrives.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static readonly HashSet<string> Topics = new HashSet<string>();

		public static event EventHandler<TokenReceivedEventArgs> TokenReceived
		{
			add
			{
				string token = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("fcm:" + SystemInfo.deviceUniqueIdentifier)));
				value(null, new TokenReceivedEventArgs(token));
			}
			remove
			{
			}
		}

		public static Task SubscribeAsync(string topic)
		{
			Topics.Add(topic);
			Console.WriteLine("[Firebase] subscribe " + topic);
			return Task.CompletedTask;
		}

		public static Task UnsubscribeAsync(string topic)
		{
			Topics.Remove(topic);
			Console.WriteLine("[Firebase] unsubscribe " + topic);
			return Task.CompletedTask;
		}
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; private set; }

		public TokenReceivedEventArgs(string token)
		{
			Token = token;
		}
	}
}
