// Stand-in for the ironSource SDK (ads): a placement's reward as set on the publisher dashboard.
public class IronSourcePlacement
{
	private readonly string placementName;
	private readonly string rewardName;
	private readonly int rewardAmount;

	public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
	{
		this.placementName = placementName;
		this.rewardName = rewardName;
		this.rewardAmount = rewardAmount;
	}

	public string getRewardName()
	{
		return rewardName;
	}

	public int getRewardAmount()
	{
		return rewardAmount;
	}

	public override string ToString()
	{
		return placementName + " : " + rewardName + " : " + rewardAmount;
	}
}
