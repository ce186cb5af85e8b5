public enum GCKeys
{
	// Keys pushed to the cloud are city indexes, with -1 for the game-wide data this flag is saved in.
	isRewardGivenForDataLoss = -1
}
