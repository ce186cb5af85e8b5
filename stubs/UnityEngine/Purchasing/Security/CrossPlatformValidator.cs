// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): accepts only receipts the billing stand-in issued for a test's paid purchase; throws IAPSecurityException for any other.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message)
		{
		}
	}

	public interface IPurchaseReceipt
	{
		string transactionID { get; }
		string productID { get; }
		DateTime purchaseDate { get; }
	}

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string productID { get; private set; }
		public string transactionID { get; private set; }
		public string orderID { get; private set; }
		public string purchaseToken { get; private set; }
		public DateTime purchaseDate { get; private set; }

		public GooglePlayReceipt(string productID, string orderID, string purchaseToken, DateTime purchaseDate)
		{
			this.productID = productID;
			transactionID = orderID;
			this.orderID = orderID;
			this.purchaseToken = purchaseToken;
			this.purchaseDate = purchaseDate;
		}
	}

	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
		}

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			if (!StoreStandIn.Issued(unityIAPReceipt))
			{
				throw new IAPSecurityException("Receipt was not issued by the store");
			}
			Dictionary<string, object> receipt = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(unityIAPReceipt);
			Dictionary<string, object> payload = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize((string)receipt["Payload"]);
			DateTime date = DateTimeOffset.FromUnixTimeMilliseconds((long)payload["purchaseTime"]).UtcDateTime;
			return new IPurchaseReceipt[] { new GooglePlayReceipt((string)payload["productId"], (string)payload["orderId"], (string)payload["purchaseToken"], date) };
		}
	}
}
