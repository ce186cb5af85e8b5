// Stand-in for Google Play Games (GooglePlayGames.BasicApi.ResponseStatus): outcome of a request; success values are positive, failures negative.
namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus
	{
		Success = 1,
		SuccessWithStale = 2,
		LicenseCheckFailed = -1,
		InternalError = -2,
		NotAuthorized = -3,
		VersionUpdateRequired = -4,
		Timeout = -5
	}
}
