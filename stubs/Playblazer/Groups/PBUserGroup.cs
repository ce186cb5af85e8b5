// Stand-in for the Playblazer backend SDK (Playblazer.Groups.PBUserGroup): a group of players; the stand-in has none.
namespace Playblazer.Groups
{
	public class PBUserGroup
	{
	}
}
