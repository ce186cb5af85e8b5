// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Leagues): league requests; each answers empty.
using System.Collections.Generic;
using Playblazer.Generics.Pagination;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Leagues
{
	/// <summary>
	/// Each request hands only its tag to BaseRequest; user, paging and order are dropped.
	/// </summary>
	public class RunningLeaguesRequest : BaseRequest
	{
		public RunningLeaguesRequest(PBUser user, string TAG) : base(TAG)
		{
		}
	}

	public class FutureLeaguesRequest : BaseRequest
	{
		public FutureLeaguesRequest(PBUser user, uint start, uint limit, string TAG) : base(TAG)
		{
		}
	}

	public class PastLeaguesRequest : BaseRequest
	{
		public PastLeaguesRequest(PBUser user, SortedDictionary<string, SortOrder> order_by, uint start, uint limit, string TAG) : base(TAG)
		{
		}
	}

	public class LeagueDetailsRequest : BaseRequest
	{
		public LeagueDetailsRequest(string league_id, string TAG) : base(TAG)
		{
		}
	}
}
