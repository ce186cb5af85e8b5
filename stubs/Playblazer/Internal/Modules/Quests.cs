// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Quests): server quests; there are none, so each request answers empty.
using System.Collections.Generic;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Quests
{
	public class PBQuest
	{
	}

	public class PBUserQuestProgress
	{
		public PBUser owner;
		public PBQuest quest;
	}

	/// <summary>
	/// Each request keeps only its tag; owner, status and progress are dropped.
	/// </summary>
	public class QuestsListRequest : BaseRequest
	{
		public QuestsListRequest(bool? deleted, string TAG) : base(TAG)
		{
		}
	}

	public class UserQuestsListRequest : BaseRequest
	{
		public UserQuestsListRequest(PBUser owner, string quest_status, string TAG) : base(TAG)
		{
		}
	}

	public class UserQuestStatusUpdateRequest : BaseRequest
	{
		public UserQuestStatusUpdateRequest(PBUser owner, PBQuest quest, string new_status, string TAG) : base(TAG)
		{
		}
	}

	public class UserQuestProgressRequest : BaseRequest
	{
		public UserQuestProgressRequest(PBUserQuestProgress map, IDictionary<string, double> new_progress, string TAG) : base(TAG)
		{
		}
	}
}
