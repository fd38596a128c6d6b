// Stand-in for the Tapjoy SDK's TapjoyUnity.Tapjoy: no offer wall can be reached here. Connect succeeds at once,
// the currency balance is always 0, and spending answers with a balance of 0.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OnConnectSuccessHandler();
		public delegate void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance);
		public delegate void OnSpendCurrencyResponseHandler(string currencyName, int balance);

		public static event OnConnectSuccessHandler OnConnectSuccess;
		public static event OnGetCurrencyBalanceResponseHandler OnGetCurrencyBalanceResponse;
		public static event OnSpendCurrencyResponseHandler OnSpendCurrencyResponse;

		public static bool IsConnected { get; private set; }

		public static void Connect()
		{
			IsConnected = true;
			if (OnConnectSuccess != null) OnConnectSuccess();
		}

		public static void GetCurrencyBalance()
		{
			if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse("", 0);
		}

		public static void SpendCurrency(int amount)
		{
			if (OnSpendCurrencyResponse != null) OnSpendCurrencyResponse("", 0);
		}
	}
}
