// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Messaging): a message from one player to another; printed, nobody receives it.
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Messaging
{
	public class P2PChatPostRequest : BaseRequest
	{
		public P2PChatPostRequest(PBUser sender, PBUser receiver, string msg, string TAG) : base(TAG)
		{
		}
	}
}
