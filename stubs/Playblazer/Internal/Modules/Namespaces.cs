// Stand-in for the Playblazer backend SDK: module namespaces that the game's PBManager imports but takes nothing from.
// A namespace exists for a using directive only while it holds a type, hence one internal type in each.
namespace Playblazer.Internal.Modules.Friends
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.Ban
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.Invite
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.Join
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.Leave
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.Members
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.ModMgmt
{
	internal static class Module
	{
	}
}

namespace Playblazer.Internal.Modules.Groups.Profile
{
	internal static class Module
	{
	}
}
