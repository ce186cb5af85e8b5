// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Groups.Storage): group app state; the stand-in has no groups, so each request answers empty.
using System.Collections.Generic;
using Playblazer.Groups;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Groups.Storage
{
	public class ListGroupStateKeysRequest : BaseRequest
	{
		public ListGroupStateKeysRequest(PBUserGroup group, string version, string TAG) : base(TAG)
		{
		}
	}

	public class FetchGroupStateRequest : BaseRequest
	{
		public FetchGroupStateRequest(PBUserGroup group, PBUser user, string version, List<string> keys, string TAG) : base(TAG)
		{
		}
	}

	public class UpdateGroupStateRequest : BaseRequest
	{
		public UpdateGroupStateRequest(PBUserGroup group, PBUser user, Dictionary<string, string> states, string version, string TAG) : base(TAG)
		{
		}
	}
}
