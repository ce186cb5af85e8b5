/// <summary>
/// Base prices, in coins, of the cities' special desserts.
/// </summary>
public static class Products
{
	public static int ChocolateTruffleBasePrice = 12;
	public static int churrosBasePrice = 12;
	public static int donutBasePrice = 14;
	public static int sandwichCookiesBasePrice = 14;
	public static int asianPuddingBasePrice = 16;
	public static int Space_tessaractChurrosBasePrice = 20;
}
