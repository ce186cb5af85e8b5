// Stand-in for the AWS SDK for Unity (analytics): binds the SDK to a game object; the stand-in needs none.
using UnityEngine;

namespace Amazon
{
	public static class UnityInitializer
	{
		public static void AttachToGameObject(GameObject gameObject)
		{
		}
	}
}
