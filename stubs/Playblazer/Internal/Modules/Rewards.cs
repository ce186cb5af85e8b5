// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Rewards): server rewards for an activity; none are configured, so it answers empty.
using System.Collections.Generic;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Rewards
{
	public class PBRewardActivity
	{
		public PBUser user;
		public string activity_name;
		public string activity_field;

		public PBRewardActivity(PBUser user, string activity_name, string activity_field, string activity_value, IDictionary<string, string> extra_data)
		{
			this.user = user;
			this.activity_name = activity_name;
			this.activity_field = activity_field;
		}
	}

	public class FetchRewardsRequest : BaseRequest
	{
		public FetchRewardsRequest(PBRewardActivity activity, string TAG) : base(TAG)
		{
		}
	}
}
