/// <summary>
/// Selects which starter pack flow runs; SwrveManager sets it from an A/B test.
/// </summary>
public enum StarterPackType
{
	var_old_starter_pack,
	var_new_starter_pack
}
