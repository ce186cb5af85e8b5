/*
 * Keeps the latest Firebase Messaging token in a static field, subscribing in Start and
 * unsubscribing in OnDestroy so the static event stops calling a destroyed component.
 */
using Firebase.Messaging;
using UnityEngine;

public class FirebaseAnalyticsEvents : MonoBehaviour
{
	public static string FirebaseToken;

	void Start()
	{
		FirebaseMessaging.TokenReceived += OnTokenReceived;
	}

	void OnDestroy()
	{
		FirebaseMessaging.TokenReceived -= OnTokenReceived;
	}

	private void OnTokenReceived(object sender, TokenReceivedEventArgs token)
	{
		FirebaseToken = token.Token;
	}
}
