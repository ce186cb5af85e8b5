using UnityEngine;

public class RandomGenerator : MonoBehaviour
{
	public static bool IsQuestBucketAssigned
	{
		get { return PlayerPrefsX.GetBool("IsQuestBucketAssigned", false); }
		set { PlayerPrefsX.SetBool("IsQuestBucketAssigned", value); }
	}

	// Puts the player in one of the two quest buckets, half and half, once for good.
	public static void RandomRangeGenerate()
	{
		if (IsQuestBucketAssigned)
		{
			return;
		}
		Global.isLowPayoutQuestBucket = Random.Range(0, 2) == 0;
		IsQuestBucketAssigned = true;
	}
}
