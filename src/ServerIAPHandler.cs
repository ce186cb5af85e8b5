/*
 * Loads a server-controlled purchase config, prices its offers with the store and hands the data
 * to listening stores. Start downloads the live version's file when that version is known, differs
 * from the cached version and the device is online. Otherwise the cached file or the built-in
 * resource is used. Parsing fills the SKU-to-popup and SKU-to-USD maps, loads the starter pack and
 * starts or reuses the Unity IAP store. When the store is ready, local prices are written into the
 * JSON and sent to GetData subscribers. Purchases are reported through PurchaseComplete and the
 * mini store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;

public class ServerIAPHandler : MonoBehaviour
{
	public static ServerIAPHandler Instance;

	/// <summary>
	/// While this is "-1", LoadServerControlFile skips the download and uses the cached or built-in
	/// file.
	/// </summary>
	public static string serverControlFileLiveVersion = "-1";
	public static string serverControlJSONData;
	/// <summary>
	/// Passed without change to each GetData subscriber, together with the parsed config.
	/// </summary>
	public static List<Sprite> AssetBundleSprites = new List<Sprite>();

	public string serverIAPControlUrl = "https://config.example/ServerIAPControl/";

	public ServerPurchaser Purchaser;
	public PersistentStarterPack psp;
	public Dictionary<string, string> popupIdsForMonetizationSwrve = new Dictionary<string, string>();
	public Dictionary<string, float> originalPriceInUsd = new Dictionary<string, float>();

	/// <summary>
	/// Null until initilaizeParserForServerIAP first runs; LocalizeData and the GetData add
	/// accessor check for null, while OnStoreReady and OnPurchased expect it to be set.
	/// </summary>
	private JSONNode serverControlNode;
	private Action<JSONNode, List<Sprite>> getData;

	// A store that subscribes after the config was read is handed the current data at once.
	public event Action<JSONNode, List<Sprite>> GetData
	{
		add
		{
			getData += value;
			if (serverControlNode != null)
			{
				value(serverControlNode, AssetBundleSprites);
			}
		}
		remove { getData -= value; }
	}

	/// <summary>
	/// Raised from OnPurchased with the config, the store's event args, and the purchased SKU with
	/// its offer index.
	/// </summary>
	public event Action<JSONNode, PurchaseEventArgs, PurchasedProduct> PurchaseComplete;

	/// <summary>
	/// Version of the file last written to the cache; it changes only after a downloaded file
	/// parses and is saved.
	/// </summary>
	public string serverControlFileLocalVersion
	{
		get { return PlayerPrefs.GetString("serverControlFileLocalVersion", "-1"); }
		set { PlayerPrefs.SetString("serverControlFileLocalVersion", value); }
	}

	private static string CachePath
	{
		get { return Application.persistentDataPath + "/ServerIAPControl.txt"; }
	}

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		StartCustom();
	}

	public void StartCustom()
	{
		StartCoroutine(LoadServerControlFile());
	}

	private IEnumerator LoadServerControlFile()
	{
		// For example, with live version "7", local version "6" and a connection, the request goes
		// to serverIAPControlUrl + "7/ServerIAPControl.txt".
		if (serverControlFileLiveVersion != "-1" && serverControlFileLiveVersion != serverControlFileLocalVersion && MenuSystem.CheckInternetConnection())
		{
			// Copied before the request so the version saved afterwards is the one that was
			// requested.
			string version = serverControlFileLiveVersion;
			using (UnityWebRequest www = UnityWebRequest.Get(serverIAPControlUrl + version + "/ServerIAPControl.txt"))
			{
				yield return www.SendWebRequest();
				if (string.IsNullOrEmpty(www.error))
				{
					try
					{
						// Parses only to check the text. If parsing throws, nothing is written,
						// and both the cache and the local version stay as they were.
						JSON.Parse(www.downloadHandler.text);
						File.WriteAllText(CachePath, www.downloadHandler.text);
						serverControlFileLocalVersion = version;
					}
					catch (Exception e)
					{
						Debug.LogError("Server IAP control file not saved: " + e.Message);
					}
				}
			}
		}
		// Runs whether or not a download happened or succeeded, and falls back to the older cache
		// or the built-in resource.
		initilaizeParserForServerIAP();
	}

	public void initilaizeParserForServerIAP()
	{
		// The cached file is used whenever it exists; the built-in ServerIAPControl resource is
		// used only when there is no cache.
		serverControlJSONData = File.Exists(CachePath) ? File.ReadAllText(CachePath) : Resources.Load<TextAsset>("ServerIAPControl").text;
		serverControlNode = JSON.Parse(serverControlJSONData);

		// Both maps are rebuilt from scratch, so SKUs dropped from a new config do not linger.
		popupIdsForMonetizationSwrve.Clear();
		originalPriceInUsd.Clear();
		JSONNode offers = serverControlNode["iapMSData"];
		for (int i = 0; offers != null && i < offers.Count; i++)
		{
			string sku = offers[i]["skuName"].Value;
			popupIdsForMonetizationSwrve[sku] = offers[i]["popUpId"].Value;
			// Parsed with the invariant culture, so "4.99" reads as 4.99 even on locales that use
			// a decimal comma; text that is not a number makes float.Parse throw.
			originalPriceInUsd[sku] = float.Parse(offers[i]["usdPrice"].Value, System.Globalization.CultureInfo.InvariantCulture);
		}
		LoadPersistentStarterPack();

		// The purchaser is created once. On later parses an initialized store is reused and
		// OnStoreReady runs at once; otherwise initialization starts, and repeat calls while it is
		// pending are ignored.
		if (Purchaser == null)
		{
			Purchaser = new ServerPurchaser(this);
		}
		if (Purchaser.IsInitialized())
		{
			OnStoreReady();
		}
		else
		{
			Purchaser.Initialize();
		}
	}

	private void LoadPersistentStarterPack()
	{
		string path = Application.persistentDataPath + "/PersistentStarterPackData.txt";
		// A starter pack file already in persistent storage is used in preference to the config's
		// persistentStarterPack node.
		PersistentStarterPackSystem.fileExistAtPersistentPath = File.Exists(path);
		if (PersistentStarterPackSystem.fileExistAtPersistentPath)
		{
			Global.persistentStarterPackData = File.ReadAllText(path);
		}
		else if (serverControlNode["persistentStarterPack"] != null)
		{
			Global.persistentStarterPackData = serverControlNode["persistentStarterPack"].ToString();
		}
		// If neither source supplies data, psp keeps whatever value it had before.
		if (!string.IsNullOrEmpty(Global.persistentStarterPackData))
		{
			psp = JsonUtility.FromJson<PersistentStarterPack>(Global.persistentStarterPackData);
		}
	}

	public List<string> ConfiguredSkus()
	{
		// The store's product list is every offer SKU in the config, the two mini store SKUs, and
		// every pack SKU across the twelve starter pack day lists; duplicate SKUs are not removed.
		List<string> skus = new List<string>(popupIdsForMonetizationSwrve.Keys);
		skus.Add(CompleteProject.Purchaser.Mini_Store_1);
		skus.Add(CompleteProject.Purchaser.Mini_Store_2);
		if (psp != null)
		{
			foreach (List<PersistentStarterPack.PersistentPackCycleData> day in new[] { psp.Escalate_Cycle1_Day1, psp.Escalate_Cycle1_Day2, psp.Escalate_Cycle1_Day3, psp.Escalate_Cycle2_Day1, psp.Escalate_Cycle2_Day2, psp.Escalate_Cycle2_Day3, psp.Large_Cycle1_Day1, psp.Large_Cycle1_Day2, psp.Large_Cycle1_Day3, psp.Large_Cycle2_Day1, psp.Large_Cycle2_Day2, psp.Large_Cycle2_Day3 })
			{
				if (day != null)
				{
					day.ForEach(pack => skus.Add(pack.skuName));
				}
			}
		}
		return skus;
	}

	private void OnStoreReady()
	{
		JSONNode offers = serverControlNode["iapMSData"];
		for (int i = 0; offers != null && i < offers.Count; i++)
		{
			// Writes the store's localized price string into the offer's price field so
			// subscribers see local currency; offers whose product is unknown or has no price
			// string keep the config's value.
			Product product = Purchaser.controller.products.WithID(offers[i]["skuName"].Value);
			if (product != null && !string.IsNullOrEmpty(product.metadata.localizedPriceString))
			{
				offers[i]["price"].Value = product.metadata.localizedPriceString;
			}
		}
		LocalizeData();
		// A mini store choice left in valToBuy, meaning any value other than -1, is passed to
		// OnPurchase once the store is ready.
		if (MiniStoreScript.valToBuy != -1 && MiniStoreScript.instance != null)
		{
			MiniStoreScript.instance.OnPurchase(MiniStoreScript.valToBuy);
		}
	}

	public void LocalizeData()
	{
		if (serverControlNode != null && getData != null)
		{
			getData(serverControlNode, AssetBundleSprites);
		}
	}

	public void BuyConsumable(string sku)
	{
		Purchaser.BuyProductID(sku);
	}

	private void OnPurchased(PurchaseEventArgs args)
	{
		string sku = args.purchasedProduct.definition.id;
		CompleteProject.Purchaser.RecordPurchase(args.purchasedProduct);
		// The default index is 1 for Mini_Store_2 and 0 otherwise. Any config offer with the same
		// SKU replaces it with that offer's position, and the last match wins; for example, a SKU
		// at offers[3] gives 3.
		int index = sku == CompleteProject.Purchaser.Mini_Store_2 ? 1 : 0;
		JSONNode offers = serverControlNode["iapMSData"];
		for (int i = 0; offers != null && i < offers.Count; i++)
		{
			if (offers[i]["skuName"].Value == sku)
			{
				index = i;
			}
		}
		if (PurchaseComplete != null)
		{
			PurchaseComplete(serverControlNode, args, new PurchasedProduct { skuName = sku, index = index });
		}
		MiniStoreScript.instance.PurchaseSuccess(index, sku);
		MiniStoreScript.instance.ProcessComplete();
	}

	/// <summary>
	/// Unity IAP listener created by the handler. It registers every configured SKU as a consumable
	/// and passes the ready and purchase callbacks back to the handler.
	/// </summary>
	public class ServerPurchaser : IStoreListener
	{
		public IStoreController controller;
		private readonly ServerIAPHandler handler;
		/// <summary>
		/// Blocks a second UnityPurchasing.Initialize while one is pending; it is cleared on both
		/// success and failure.
		/// </summary>
		private bool initializing;

		public ServerPurchaser(ServerIAPHandler handler)
		{
			this.handler = handler;
		}

		public bool IsInitialized()
		{
			return controller != null;
		}

		public void Initialize()
		{
			if (initializing)
			{
				return;
			}
			initializing = true;
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (string sku in handler.ConfiguredSkus())
			{
				builder.AddProduct(sku, ProductType.Consumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		public void BuyProductID(string sku)
		{
			// With no controller, or with a SKU that is unknown or unavailable, the failure path
			// runs at once with ProductUnavailable, and product may be null there.
			Product product = IsInitialized() ? controller.products.WithID(sku) : null;
			if (product != null && product.availableToPurchase)
			{
				controller.InitiatePurchase(product);
			}
			else
			{
				OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
			}
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			initializing = false;
			this.controller = controller;
			handler.OnStoreReady();
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			initializing = false;
			Debug.Log("Server IAP store not initialised: " + error);
			// Resetting valToBuy drops the pending mini store choice, so a later OnStoreReady will
			// not pass it to OnPurchase.
			MiniStoreScript.valToBuy = -1;
			CompleteProject.Purchaser.EndPurchaseOperation();
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
		{
			handler.OnPurchased(args);
			// Returning Complete tells Unity IAP that the purchase has been handled after the
			// handler processed it, so the purchase is not delivered again.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			Debug.Log("Mini store purchase failed: " + (product == null ? "null" : product.definition.id) + " " + failureReason);
			Global.pitchResult = "Purchase Failed";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
			MiniStoreScript.valToBuy = -1;
			CompleteProject.Purchaser.EndPurchaseOperation();
		}
	}
}
