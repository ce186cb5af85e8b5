using System.Collections.Generic;
using UnityEngine;

// Schedules the game's local notifications. There is no phone to show them: each one scheduled or
// cancelled is printed. An id carries the selected language as a multiple of 30, which MenuSystem
// removes when the app is opened from a notification.
public class NotificationManager : MonoBehaviour
{
	public static bool firedChallengeNotification1;
	public static bool firedChallengeNotification2;

	public int reminderDelayInSec = 24 * 60 * 60;

	private readonly HashSet<int> scheduled = new HashSet<int>();

	// The challenge flags say that a challenge notification is scheduled, so that it is set only once.
	public void SetNotifications()
	{
		Schedule(1, "come_back_reminder", reminderDelayInSec);
		if (Global.upgradeNotificationTime > 0)
		{
			Schedule(2, "upgrade_ready", Global.upgradeNotificationTime);
		}
		if (!firedChallengeNotification1 && Global.challangeRemaingTimeForNotifiInSec[0] > 0)
		{
			Schedule(3, "challenge_ending", Global.challangeRemaingTimeForNotifiInSec[0]);
			firedChallengeNotification1 = true;
		}
		if (!firedChallengeNotification2 && Global.challangeRemaingTimeForNotifiInSec[1] > 0)
		{
			Schedule(4, "challenge_last_call", Global.challangeRemaingTimeForNotifiInSec[1]);
			firedChallengeNotification2 = true;
		}
	}

	private void Schedule(int type, string name, int delayInSec)
	{
		int id = type + (int)SettingScript.languageSelected * 30;
		scheduled.Add(id);
		Debug.Log("[Notification] #" + id + " " + name + " in " + delayInSec + " s");
	}

	public void CancelAllNotification()
	{
		if (scheduled.Count > 0)
		{
			Debug.Log("[Notification] cancelled " + scheduled.Count);
			scheduled.Clear();
		}
		firedChallengeNotification1 = false;
		firedChallengeNotification2 = false;
	}
}
