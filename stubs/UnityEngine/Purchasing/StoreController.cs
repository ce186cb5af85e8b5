// Stand-in for Unity IAP (IStoreController, IExtensionProvider): every purchase fails with PaymentDeclined unless a test called StoreStandIn.PayNextPurchase.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
	}

	public static class StoreStandIn
	{
		private static bool payNext;

		// For tests only: the next InitiatePurchase is paid (ProcessPurchase with a receipt) instead of declined.
		public static void PayNextPurchase()
		{
			payNext = true;
		}

		internal static bool TakePayment()
		{
			bool pay = payNext;
			payNext = false;
			return pay;
		}

		internal static string IssueReceipt(Product product)
		{
			string transactionId = "GPA.standin-" + Guid.NewGuid().ToString("N");
			string payload = Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object>
			{
				{ "orderId", transactionId },
				{ "productId", product.definition.storeSpecificId },
				{ "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
				{ "purchaseToken", "token-" + transactionId }
			});
			// The Payload here is the purchase data itself, with no signature, while a Unity IAP
			// Google Play receipt's Payload wraps that data in a json field beside a signature.
			string receipt = Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object>
			{
				{ "Store", "GooglePlay" },
				{ "TransactionID", transactionId },
				{ "Payload", payload }
			});
			product.transactionID = transactionId;
			product.receipt = receipt;
			return receipt;
		}
	}

	internal class StoreController : IStoreController, IExtensionProvider
	{
		private readonly IStoreListener listener;

		public ProductCollection products { get; private set; }

		public StoreController(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
		{
			this.listener = listener;
			products = new ProductCollection(definitions);
		}

		public void InitiatePurchase(Product product)
		{
			if (StoreStandIn.TakePayment())
			{
				StoreStandIn.IssueReceipt(product);
				Debug.Log("[IAP stand-in] purchase paid: " + product.definition.id + " " + product.transactionID);
				Facebook.Unity.CallbackQueue.Post(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
				return;
			}
			Debug.Log("[IAP stand-in] purchase declined: " + product.definition.id);
			Facebook.Unity.CallbackQueue.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
		}
	}
}
