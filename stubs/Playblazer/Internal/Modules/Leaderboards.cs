// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Leaderboards): leaderboard requests; the stand-in has no leaderboards, so each answers empty.
using System.Collections.Generic;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Leaderboards
{
	public enum LBType
	{
	}

	public class PBLeaderboard
	{
	}

	public class GlobalLBRequest : BaseRequest
	{
		/// <summary>
		/// The ref boards are never assigned here, so a caller's boards stay as passed; only the
		/// tag reaches BaseRequest.
		/// </summary>
		public GlobalLBRequest(ref PBLeaderboard board, LBType? type, long start, long limit, string lb_id, IDictionary<string, string> extra_params, string TAG) : base(TAG)
		{
		}
	}

	public class UserLBRequest : BaseRequest
	{
		public UserLBRequest(PBUser user, ref PBLeaderboard global_board, ref PBLeaderboard friends_board, LBType? type, long start, long limit, string lb_id, IDictionary<string, string> extra_params, string TAG) : base(TAG)
		{
		}
	}

	public class UserLBNearbyEntriesRequest : BaseRequest
	{
		public UserLBNearbyEntriesRequest(PBUser user, ref PBLeaderboard nearby_board, ref PBLeaderboard top_board, string lb_id, long top_count, long limit, long higher_count, long lower_count, IDictionary<string, string> extra_params, string TAG) : base(TAG)
		{
		}
	}

	public class UserLBEntryRequest : BaseRequest
	{
		public UserLBEntryRequest(PBUser user, string lb_id, IDictionary<string, string> extra_params, string TAG) : base(TAG)
		{
		}
	}
}
