// Stand-in for the Swrve SDK (A/B tests): no campaign is running, so every resource attribute answers the default the caller gives.
namespace Swrve.ResourceManager
{
	public class SwrveResourceManager
	{
		public T GetResourceAttribute<T>(string resourceId, string attributeName, T defaultValue)
		{
			return defaultValue;
		}
	}
}
