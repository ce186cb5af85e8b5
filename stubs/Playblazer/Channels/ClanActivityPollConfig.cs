// Stand-in for the Playblazer backend SDK (Playblazer.Channels.ClanActivityPollConfig): how clan activity is polled; the stand-in polls nothing.
namespace Playblazer.Channels
{
	[System.Serializable]
	public class ClanActivityPollConfig
	{
	}
}
