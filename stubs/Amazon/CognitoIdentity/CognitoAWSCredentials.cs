// Stand-in for the AWS SDK for Unity (Cognito identity): plain credentials for an identity pool; nothing is fetched.
using Amazon.Runtime;

namespace Amazon.CognitoIdentity
{
	public class CognitoAWSCredentials : AWSCredentials
	{
		public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region)
		{
		}
	}
}
