public enum HigherData
{
	noHigherData,
	localHigher,
	cloudHigher,
	localCurrencyHigher,
	cloudCurrencyHigher,
	deviceXP,
	cloudXP,
	deviceGC,
	cloudGC
}
