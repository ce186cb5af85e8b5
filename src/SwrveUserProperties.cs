/// <summary>
/// Member names give the property keys through ToString, so renaming one changes the key.
/// </summary>
public enum SwrveUserProperties
{
	total_sessions,
	total_ads_watched,
	total_offers_completed,
	fb_login_status
}
