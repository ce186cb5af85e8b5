// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Invites): invitations; printed, nobody receives them.
using System.Collections.Generic;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Invites
{
	public class InviteUsersRequest : BaseRequest
	{
		public InviteUsersRequest(PBUser inviter, IList<Dictionary<string, string>> invitees, string TAG) : base(TAG)
		{
		}
	}

	public class InviteTrackRequest : BaseRequest
	{
		public InviteTrackRequest(PBUser user, string tracking_code, string TAG) : base(TAG)
		{
		}
	}
}
