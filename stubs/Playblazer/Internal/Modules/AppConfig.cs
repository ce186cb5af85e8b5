// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.AppConfig): remote app config; none is set, so each request answers empty.
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.AppConfig
{
	public class FetchAppConfigForAllKeysRequest : BaseRequest
	{
		public FetchAppConfigForAllKeysRequest(string TAG) : base(TAG)
		{
		}
	}

	public class FetchAppConfigForKeyRequest : BaseRequest
	{
		public FetchAppConfigForKeyRequest(string key, string TAG) : base(TAG)
		{
		}
	}
}
