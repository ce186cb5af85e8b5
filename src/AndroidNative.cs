using UnityEngine;

// The game's wrapper over the phone's native plugin. There is no phone here: a toast is printed, and
// the app is never opened from a notification.
public class AndroidNative
{
	public static readonly AndroidNative instance = new AndroidNative();

	public int GetNotificationID()
	{
		return -1;
	}

	public void ShowToast(string message, bool longDuration)
	{
		Debug.Log("[Toast] " + message);
	}
}
