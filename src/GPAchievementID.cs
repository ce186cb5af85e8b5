/// <summary>
/// Google Play achievement ids; CheckGPAchievement parses each trailing number as the required
/// level and reports the id's name.
/// </summary>
public enum GPAchievementID
{
	reachExperienceLevel10,
	reachExperienceLevel20,
	reachExperienceLevel30
}
