/*
 * Lazily created singleton that subscribes to and unsubscribes from Firebase Messaging topics. The
 * returned tasks are not awaited, so each call returns at once without a result.
 */
using Firebase.Messaging;

namespace TopicsAndProperties
{
	public class TopicsManager
	{
		private static TopicsManager instance;

		public static TopicsManager GetInstance()
		{
			if (instance == null)
			{
				instance = new TopicsManager();
			}
			return instance;
		}

		public void SubscribeToTopic(string topic)
		{
			FirebaseMessaging.SubscribeAsync(topic);
		}

		public void UnsubscribeToTopic(params string[] topics)
		{
			for (int i = 0; i < topics.Length; i++)
			{
				FirebaseMessaging.UnsubscribeAsync(topics[i]);
			}
		}
	}
}
