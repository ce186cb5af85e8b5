// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Chat): chat posts; printed, nobody receives them.
using Playblazer.Internal.Modules.Sessions;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Chat
{
	public class BroadcastChatPostRequest : BaseRequest
	{
		public BroadcastChatPostRequest(PBUser sender, string msg, string TAG) : base(TAG)
		{
		}
	}

	public class SessionChatPostRequest : BaseRequest
	{
		public SessionChatPostRequest(PBUser sender, PBSession session, string msg, string TAG) : base(TAG)
		{
		}
	}
}
