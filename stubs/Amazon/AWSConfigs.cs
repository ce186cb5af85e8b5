// Stand-in for the AWS SDK for Unity (analytics): the SDK's global settings.
namespace Amazon
{
	public static class AWSConfigs
	{
		public enum HttpClientOption
		{
			UnityWebRequest
		}

		public static HttpClientOption HttpClient { get; set; }
	}
}
