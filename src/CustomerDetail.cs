public class CustomerDetail
{
	public int NumberOfItemOrdered;
	public float WaitingTime;
	public float SpawnTime;
	public int[] ItemID;
	public float TipTimeIncreased;
	public bool IsOrderedSpecialItem;
	public int SpecialItemID;

	// Callers pass the customer's ID first and, after the item IDs, a fixed run of false/0 order
	// flags and counters; nothing reads those, so they are taken and not kept.
	public CustomerDetail(int customerID, int numberOfItemOrdered, float waitingTime, float spawnTime, int[] itemID, params object[] unusedOrderState)
	{
		NumberOfItemOrdered = numberOfItemOrdered;
		WaitingTime = waitingTime;
		SpawnTime = spawnTime;
		ItemID = itemID;
	}
}
