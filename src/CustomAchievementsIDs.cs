/// <summary>
/// Achievement ids; each trailing number is parsed as the target level, and declaration order fixes
/// each save index.
/// </summary>
public enum CustomAchievementsIDs
{
	reachExperienceLevel10,
	reachExperienceLevel20,
	reachExperienceLevel30
}
