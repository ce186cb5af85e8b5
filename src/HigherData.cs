/// <summary>
/// Five values naming which save is higher: local, cloud, their currency, or neither.
/// </summary>
public enum HigherData
{
	noHigherData,
	localHigher,
	cloudHigher,
	localCurrencyHigher,
	cloudCurrencyHigher
}
