// Stand-in for the Tapjoy SDK (offer wall): connecting succeeds; the stand-in's offer wall earns nothing, so the currency balance stays 0.
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		private const string CurrencyName = "Gems";

		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action<string, int> OnEarnedCurrency;

		public static bool IsConnected { get; private set; }

		public static void Connect()
		{
			Console.WriteLine("[Tapjoy] Connect");
			IsConnected = true;
			OnConnectSuccess?.Invoke();
		}

		public static void GetCurrencyBalance()
		{
			if (!IsConnected)
			{
				OnGetCurrencyBalanceResponseFailure?.Invoke("Tapjoy is not connected");
				return;
			}
			OnGetCurrencyBalanceResponse?.Invoke(CurrencyName, 0);
		}
	}
}
