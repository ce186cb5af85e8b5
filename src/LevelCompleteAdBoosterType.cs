public enum LevelCompleteAdBoosterType
{
	// The A/B test's control group: both booster buttons stay as the status checks set them.
	var_default,
	var_ftc_50percentcoin_ad_offforall,
	var_ftc_50percentcoin_ad_offforpayer
}
