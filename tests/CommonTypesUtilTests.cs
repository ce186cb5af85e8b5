// CommonTypesUtil (first commit) over the Google Play Games stand-in's ResponseStatus.
using GooglePlayGames.BasicApi;
using Xunit;

public class CommonTypesUtilTests
{
	[Fact]
	public void StatusIsSuccessOnlyForSuccessStatuses()
	{
		Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
		Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.SuccessWithStale));
		Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.InternalError));
		Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Timeout));
	}
}
