// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Notifications): push registration and in-app notifications; printed, none arrive.
using System.Collections.Generic;
using Playblazer.Internal.Util;
using UnityEngine;

namespace Playblazer.Internal.Modules.Notifications
{
	/// <summary>
	/// These calls only log, and the request below keeps only its tag; nothing is registered, sent
	/// or polled.
	/// </summary>
	public static class Manager
	{
		public static void RegisterDeviceForPushNotifications(PBUser user, string platform, string device_token, string TAG)
		{
			Debug.Log("Playblazer: push registered for " + user.mode + "/" + user.id + " on " + platform);
		}

		public static void UnregisterDeviceFromPushNotifications(PBUser user, string platform, string TAG)
		{
			Debug.Log("Playblazer: push unregistered for " + user.mode + "/" + user.id + " on " + platform);
		}

		public static void StartNotificationLoop(PBUser user, bool onetime, string TAG)
		{
			Debug.Log("Playblazer: notification loop started");
		}

		public static void StopNotificationLoop()
		{
			Debug.Log("Playblazer: notification loop stopped");
		}
	}

	public class PostNotificationRequest : BaseRequest
	{
		public PostNotificationRequest(PBUser user, string msg, IDictionary<string, string> custom_data, string badge, string sound, int push, bool push_only, string TAG) : base(TAG)
		{
		}
	}
}
