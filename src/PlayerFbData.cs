/// <summary>
/// Plain record of a player's profile and progress fields; it is not marked Serializable.
/// </summary>
public class PlayerFbData
{
	public string id;
	public string firstName;
	public string lastName;
	public string profilePicUrl;
	public string cityID;
	public int playerLevel;
	public int levelReached;
	public int totalStarsEarned;
}
