// Stand-in for Unity IAP (billing: UnityEngine.Purchasing.UnityPurchasing and the listener types): initialisation succeeds with the products the code configured; every purchase answers unpaid; answers come on a later frame.
namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Initialize wraps the builder's products in a StoreController, logs their count and queues
	/// OnInitialized for a later callback, passing that controller as both controller and
	/// extensions.
	/// </summary>
	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController controller = new StoreController(listener, builder.Products);
			Debug.Log("[IAP stand-in] initialised with " + controller.products.all.Length + " products");
			Facebook.Unity.CallbackQueue.Post(() => listener.OnInitialized(controller, controller));
		}
	}
}
