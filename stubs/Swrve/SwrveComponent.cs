// Stand-in for the Swrve SDK (analytics, A/B tests): the SDK's entry point.
public class SwrveComponent
{
	public static SwrveComponent Instance { get; } = new SwrveComponent();

	public SwrveSDK SDK { get; } = new SwrveSDK();
}
