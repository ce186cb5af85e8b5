// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.ActivityFeed): activity feeds; each answers empty.
using System.Collections.Generic;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.ActivityFeed
{
	public class PBActivityRecord
	{
		public enum Scopes
		{
			user_outbox
		}
	}

	/// <summary>
	/// Each request keeps only its tag; user, paging, scopes and extra data are dropped.
	/// </summary>
	public class AppActivityFeedRequest : BaseRequest
	{
		public AppActivityFeedRequest(uint start, uint limit, string TAG) : base(TAG)
		{
		}
	}

	public class UserActivityInboxRequest : BaseRequest
	{
		public UserActivityInboxRequest(PBUser user, uint start, uint limit, string TAG) : base(TAG)
		{
		}
	}

	public class UserActivityOutboxRequest : BaseRequest
	{
		public UserActivityOutboxRequest(PBUser user, uint start, uint limit, string TAG) : base(TAG)
		{
		}
	}

	public class PostActivityRequest : BaseRequest
	{
		public PostActivityRequest(PBUser user, string activity_type, PBActivityRecord.Scopes[] scopes, IDictionary<string, object> extra_data, string TAG) : base(TAG)
		{
		}
	}
}
