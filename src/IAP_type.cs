/// <summary>
/// Two values: case_none and case_10_20_30_40_50_60.
/// </summary>
public enum IAP_type
{
	case_none,
	case_10_20_30_40_50_60
}
