// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Achievements): achievement requests; each answers empty.
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Achievements
{
	public class AllAchievementsRequest : BaseRequest
	{
		public AllAchievementsRequest(string TAG) : base(TAG)
		{
		}
	}

	public class UserAchievementsRequest : BaseRequest
	{
		public UserAchievementsRequest(PBUser user, string TAG) : base(TAG)
		{
		}
	}
}
