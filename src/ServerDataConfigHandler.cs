/*
 * Holds the party bus and special offer settings read from one JSON sheet, plus a saved config
 * version and starter pack values in PlayerPrefs. ReadPartyConfigFromResources passes the built-in
 * PartyBus_Sheet asset to SetPartyBusData, which replaces the three arrays with the sheet's
 * matching fields.
 */
using System;
using UnityEngine;

public class ServerDataConfigHandler : MonoBehaviour
{
	public string partyBusConfigSheetUrl = "https://config.example/PartyBus/";

	public PartyBusConfig[] partyBusConfig;
	public SpecialOfferConfig[] payerData;
	public SpecialOfferConfig[] nonPayerData;

	public GameObject specialOfferBonusObject;
	public GameObject specialOfferCoinObject;
	public GameObject specialOfferComboObject;
	public GameObject specialOfferGemObject;

	public static string CurrentPartyBusConfigVersion
	{
		get { return PlayerPrefs.GetString("CurrentPartyBusConfigVersion", "-1"); }
		set { PlayerPrefs.SetString("CurrentPartyBusConfigVersion", value); }
	}

	public static bool IsStarterPackShownOnce
	{
		get { return PlayerPrefsX.GetBool("IsStarterPackShownOnce", false); }
		set { PlayerPrefsX.SetBool("IsStarterPackShownOnce", value); }
	}

	public static bool IsStarterPackExpired
	{
		get { return PlayerPrefsX.GetBool("IsStarterPackExpired", false); }
		set { PlayerPrefsX.SetBool("IsStarterPackExpired", value); }
	}

	public static string StarterPackStartTime1
	{
		get { return PlayerPrefs.GetString("StarterPackStartTime1", string.Empty); }
		set { PlayerPrefs.SetString("StarterPackStartTime1", value); }
	}

	public void ReadPartyConfigFromResources()
	{
		SetPartyBusData(Resources.Load<TextAsset>("PartyBus_Sheet").text);
	}

	public void SetPartyBusData(string data)
	{
		// JsonUtility matches the sheet's keys to field names; all three arrays are overwritten
		// from the parsed sheet, so values from two different sheets are never mixed.
		ConfigSheet sheet = JsonUtility.FromJson<ConfigSheet>(data);
		partyBusConfig = sheet.partyBusConfig;
		payerData = sheet.payerData;
		nonPayerData = sheet.nonPayerData;
	}

	[Serializable]
	public class ConfigSheet
	{
		public PartyBusConfig[] partyBusConfig;
		public SpecialOfferConfig[] payerData;
		public SpecialOfferConfig[] nonPayerData;
	}

	[Serializable]
	public class PartyBusConfig
	{
		public int coinCost;
		public int payoutGem;
		/// <summary>
		/// The cooldown is a float number of hours, so 1.5 means ninety minutes.
		/// </summary>
		public float coolDownTimeInHours;
		public int targetSession;
	}

	[Serializable]
	public class SpecialOfferConfig
	{
		public int numberOfDaysOfferValid;
	}
}
