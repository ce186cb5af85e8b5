/*
 * Wraps Unity IAP. It registers every consumable product ID the game knows, starts the store once,
 * and routes the purchase callbacks. The store controller and extension provider are static, so a
 * later Purchaser finds the store already set up and its Start skips initialization. A completed
 * purchase is first recorded (IDs, receipt payload, price, and a spend history in PlayerPrefs),
 * then handed to the starter pack system if one of its offers has that SKU, and otherwise to
 * InAppPurchaseScript. Failures, including a failed initialization, end in EndPurchaseOperation,
 * which clears the tapped SKU and hides the loading screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CompleteProject
{
	public class Purchaser : MonoBehaviour, IStoreListener
	{
		/// <summary>
		/// Two product IDs registered alongside the InAppPurchaseScript SKUs.
		/// </summary>
		public const string Mini_Store_1 = "combo_pack_cms_5";
		public const string Mini_Store_2 = "combo_pack_cms_10";

		/// <summary>
		/// Static, so the initialized store outlives this component and is shared by every
		/// Purchaser.
		/// </summary>
		public static IStoreController m_StoreController;
		public static IExtensionProvider m_StoreExtensionProvider;

		private static Purchaser _instance;

		public static Purchaser instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<Purchaser>();
				}
				return _instance;
			}
		}

		public static IStoreController storeController
		{
			get { return m_StoreController; }
		}

		/// <summary>
		/// Each read parses the whole saved JSON and each write replaces it; a missing key reads as
		/// an empty object, and null is saved as a new IapData.
		/// </summary>
		public static IapData IapData
		{
			get { return JsonUtility.FromJson<IapData>(PlayerPrefs.GetString("IapData", "{}")); }
			set { PlayerPrefs.SetString("IapData", JsonUtility.ToJson(value ?? new IapData())); }
		}

		/// <summary>
		/// Blocks a second Initialize call while the first is pending; both completion callbacks
		/// reset it.
		/// </summary>
		private bool initializing;

		void Awake()
		{
			if (_instance == null)
			{
				_instance = this;
			}
		}

		void Start()
		{
			if (m_StoreController == null)
			{
				InitializePurchasing();
			}
		}

		public void InitializePurchasing()
		{
			if (IsInitialized() || initializing)
			{
				return;
			}
			initializing = true;
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			// Every product is registered as consumable, so the store lets the same ID be bought
			// again.
			foreach (string sku in ProductSkus())
			{
				builder.AddProduct(sku, ProductType.Consumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		private static List<string> ProductSkus()
		{
			List<string> skus = new List<string>
			{
				InAppPurchaseScript.SKU_coinpack1, InAppPurchaseScript.SKU_coinpack2, InAppPurchaseScript.SKU_coinpack3,
				InAppPurchaseScript.SKU_coinpack4, InAppPurchaseScript.SKU_coinpack5, InAppPurchaseScript.SKU_coinpack6,
				InAppPurchaseScript.SKU_gempack1, InAppPurchaseScript.SKU_gempack2, InAppPurchaseScript.SKU_gempack3,
				InAppPurchaseScript.SKU_gempack4, InAppPurchaseScript.SKU_gempack5, InAppPurchaseScript.SKU_gempack6,
				InAppPurchaseScript.SKU_starter_coin_pack, InAppPurchaseScript.SKU_starter_gem_pack,
				InAppPurchaseScript.SKU_starter_coin_pack1, InAppPurchaseScript.SKU_starter_gem_pack1,
				InAppPurchaseScript.SKU_combo_pack, InAppPurchaseScript.Easter_SKU_combo_pack,
				InAppPurchaseScript.SKU_offer_coin_pack1, InAppPurchaseScript.SKU_offer_coin_pack2,
				InAppPurchaseScript.SKU_offer_gem_pack1, InAppPurchaseScript.SKU_offer_gem_pack2,
				InAppPurchaseScript.ChristmasOffer_SKU_coinpack2, InAppPurchaseScript.ChristmasOffer_SKU_coinpack3,
				InAppPurchaseScript.ChristmasOffer_SKU_coinpack4, InAppPurchaseScript.ChristmasOffer_SKU_coinpack5,
				InAppPurchaseScript.ChristmasOffer_SKU_gempack2, InAppPurchaseScript.ChristmasOffer_SKU_gempack3,
				InAppPurchaseScript.ChristmasOffer_SKU_gempack4, InAppPurchaseScript.ChristmasOffer_SKU_gempack5,
				InAppPurchaseScript.ChineseOffer_SKU_coinpack2, InAppPurchaseScript.ChineseOffer_SKU_coinpack3,
				InAppPurchaseScript.ChineseOffer_SKU_coinpack4, InAppPurchaseScript.ChineseOffer_SKU_coinpack5,
				InAppPurchaseScript.ChineseOffer_SKU_coinpack6, InAppPurchaseScript.ChineseOffer_SKU_gempack2,
				InAppPurchaseScript.ChineseOffer_SKU_gempack3, InAppPurchaseScript.ChineseOffer_SKU_gempack4,
				InAppPurchaseScript.ChineseOffer_SKU_gempack5, InAppPurchaseScript.ChineseOffer_SKU_gempack6,
				Mini_Store_1, Mini_Store_2
			};
			// Optional sources, added only if their singletons exist when this runs; SKUs that
			// become known later are not in this registration.
			PersistentStarterPackSystem starterPackSystem = PersistentStarterPackSystem.instance;
			if (starterPackSystem != null)
			{
				skus.AddRange(starterPackSystem.persistentStarterPackSkusList);
			}
			if (ServerIAPHandler.Instance != null)
			{
				skus.AddRange(ServerIAPHandler.Instance.ConfiguredSkus());
			}
			return skus;
		}

		public static bool IsInitialized()
		{
			return m_StoreController != null && m_StoreExtensionProvider != null;
		}

		public void BuyProductID(string productId)
		{
			if (!IsInitialized())
			{
				Debug.Log("BuyProductID FAIL. Not initialized.");
				// Starts initialization and drops this request; only a pending
				// PersistentStarterPackSystem.skuToBuy is bought automatically, from
				// OnInitialized.
				InitializePurchasing();
				return;
			}
			Product product = m_StoreController.products.WithID(productId);
			if (product != null && product.availableToPurchase)
			{
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				// Routes an unknown or unavailable product through the normal failure path, so
				// analytics are sent and the UI is reset; product can be null here, and the log
				// line handles that.
				OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
			}
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			initializing = false;
			m_StoreController = controller;
			m_StoreExtensionProvider = extensions;
			PersistentStarterPackSystem starterPackSystem = PersistentStarterPackSystem.instance;
			// Localized prices are applied only once starter pack data has been received.
			if (starterPackSystem != null && !string.IsNullOrEmpty(Global.persistentStarterPackData))
			{
				starterPackSystem.SetLocalizedPrices();
			}
			if (!string.IsNullOrEmpty(PersistentStarterPackSystem.skuToBuy))
			{
				string sku = PersistentStarterPackSystem.skuToBuy;
				// Cleared before buying, so the pending SKU is attempted only once.
				PersistentStarterPackSystem.skuToBuy = string.Empty;
				BuyProductID(sku);
			}
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			initializing = false;
			Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
			EndPurchaseOperation();
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
		{
			Product product = args.purchasedProduct;
			string sku = product.definition.id;
			// Recorded first, so the static purchase fields already describe this purchase when
			// the handlers below run.
			RecordPurchase(product);

			PersistentStarterPackSystem starterPackSystem = PersistentStarterPackSystem.instance;
			int index = -1;
			// FindIndex gives -1 when no offer element matches, so such a SKU falls through to
			// InAppPurchaseScript.
			if (starterPackSystem != null && starterPackSystem.persistentStarterPackSkusList.Contains(sku) && starterPackSystem.offerStackElementData != null)
			{
				index = starterPackSystem.offerStackElementData.FindIndex(e => e.skuName == sku);
			}
			if (index >= 0)
			{
				starterPackSystem.PurchaseSuccess(index, product.receipt, starterPackSystem.offerStackElementData[index]);
			}
			else
			{
				InAppPurchaseScript.instance.purchaseSucceededEvent(sku, product.receipt);
			}
			// Complete tells the store the purchase is finished now rather than left pending.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product == null ? "null" : product.definition.storeSpecificId, failureReason));
			Global.pitchResult = "Purchase Failed";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
			EndPurchaseOperation();
		}

		public static void EndPurchaseOperation()
		{
			InAppPurchaseScript.tapItemSKU = string.Empty;
			if (InAppPurchaseScript.instance != null)
			{
				InAppPurchaseScript.instance.isOperationTimerStart = false;
				InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
			}
		}

		public static void RecordPurchase(Product product)
		{
			InAppPurchaseScript.purchasedSKU = product.definition.id;
			InAppPurchaseScript.transaction_id = product.transactionID;
			InAppPurchaseScript.payLoad = product.receipt;
			// The receipt is JSON whose Payload field is itself JSON holding purchaseToken; if
			// either is missing, payLoad stays the raw receipt and purchaseToken keeps its earlier
			// value.
			Dictionary<string, object> receipt = MiniJSON.Json.Deserialize(product.receipt ?? string.Empty) as Dictionary<string, object>;
			if (receipt != null && receipt.ContainsKey("Payload"))
			{
				InAppPurchaseScript.payLoad = receipt["Payload"] as string;
				Dictionary<string, object> payload = MiniJSON.Json.Deserialize(InAppPurchaseScript.payLoad ?? string.Empty) as Dictionary<string, object>;
				if (payload != null && payload.ContainsKey("purchaseToken"))
				{
					InAppPurchaseScript.purchaseToken = payload["purchaseToken"] as string;
				}
			}
			Global.IAPPrice = product.metadata.localizedPriceString;

			// Starts with the store's local price; a USD price from the server for this ID
			// replaces it, so a stored 4.99 is counted whatever the local amount.
			float priceInUsd = (float)product.metadata.localizedPrice;
			if (ServerIAPHandler.Instance != null && ServerIAPHandler.Instance.originalPriceInUsd.ContainsKey(product.definition.id))
			{
				priceInUsd = ServerIAPHandler.Instance.originalPriceInUsd[product.definition.id];
			}
			IapData data = IapData;
			// Local clock time, written with the invariant culture as month/day/year.
			data.purchaseDataList.Add(new IapData.PurchaseData { priceInUsd = priceInUsd, purchaseTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) });
			IapData = data;
			// The running spend total grows by the same price that was just logged.
			Global.totalUsdSpentOnIap += priceInUsd;
		}
	}
}
