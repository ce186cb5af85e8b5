// Stand-in for Google Play Games (GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata): a saved game's description; the code only keeps a list of them.
namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
	}
}
