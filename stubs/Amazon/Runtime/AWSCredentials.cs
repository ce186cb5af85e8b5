// Stand-in for the AWS SDK for Unity (analytics): credentials that service clients are given.
namespace Amazon.Runtime
{
	public abstract class AWSCredentials
	{
	}
}
