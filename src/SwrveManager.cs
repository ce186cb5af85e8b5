/*
 * Persistent holder of A/B test results read from Swrve resources, and a pass-through for named
 * analytics events. The fields start at the defaults set here or in the inspector. Start
 * overwrites them once from the campaign's resource attributes, so code that reads them before
 * Start sees the defaults. The Global daily quest and demo level switches are set the same way.
 */
using System;
using System.Collections.Generic;
using Swrve.ResourceManager;
using UnityEngine;

public class SwrveManager : MonoBehaviour
{
	public bool IsIamEnabled;
	public GameObject colliderObjectForIAM;

	public bool RamenEnabled = true;
	public bool TacoEnabled = true;
	public bool RedirectToLastPlayedCity;
	public IAP_type iAP_Type = IAP_type.case_none;
	public LevelCompleteAdBoosterType levelCompleteAdBoosterType = LevelCompleteAdBoosterType.var_default;
	public StarterPackType starterPackType = StarterPackType.var_new_starter_pack;
	public StarterPackSkuSet starterPackSkuSet = StarterPackSkuSet.var_large;

	private static SwrveManager _instance;

	public static SwrveManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = FindObjectOfType<SwrveManager>();
		}
		return _instance;
	}

	void Awake()
	{
		// The first instance is kept across scene loads; a later duplicate removes its component.
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this)
		{
			Destroy(this);
		}
	}

	void Start()
	{
		CheckAnyABTestingEnabled();
	}

	public void LogEvent(string eventName, Dictionary<string, string> payload)
	{
		// Sends the event straight to the SDK with no checks.
		SwrveComponent.Instance.SDK.NamedEvent(eventName, payload);
	}

	// Each A/B test answers through its resource; without a campaign every value stays as it is.
	public void CheckAnyABTestingEnabled()
	{
		SwrveResourceManager resources = SwrveComponent.Instance.SDK.ResourceManager;
		RamenEnabled = resources.GetResourceAttribute(SwrveConstants.AbTest.Id.RamenStreet, SwrveConstants.AbTest.ResourceAttribute.RamenStreet, RamenEnabled);
		TacoEnabled = resources.GetResourceAttribute(SwrveConstants.AbTest.Id.TacoStreet, SwrveConstants.AbTest.ResourceAttribute.TacoStreet, TacoEnabled);
		RedirectToLastPlayedCity = resources.GetResourceAttribute(SwrveConstants.AbTest.Id.CityPlayButton, SwrveConstants.AbTest.ResourceAttribute.CityPlayButton, RedirectToLastPlayedCity);
		Global.isDemoLevelEnabled = resources.GetResourceAttribute(SwrveConstants.AbTest.Id.DemoLevel, SwrveConstants.AbTest.ResourceAttribute.DemoLevel, Global.isDemoLevelEnabled);
		// Unlike the other settings, the daily quest switch falls back to true rather than to its
		// current value.
		Global.isDailyQuestEnabledFromSwrve = resources.GetResourceAttribute(SwrveConstants.AbTest.Id.DailyQuestOnOff, SwrveConstants.AbTest.ResourceAttribute.Variant, true);
		iAP_Type = Variant(resources, SwrveConstants.AbTest.Id.IapTesting, SwrveConstants.AbTest.ResourceAttribute.IapTesting, iAP_Type);
		levelCompleteAdBoosterType = Variant(resources, SwrveConstants.AbTest.Id.LevelCompleteAd, SwrveConstants.AbTest.ResourceAttribute.LevelCompleteAd, levelCompleteAdBoosterType);
		starterPackType = Variant(resources, SwrveConstants.AbTest.Id.StarterPackMaster, SwrveConstants.AbTest.ResourceAttribute.StarterPackMaster, starterPackType);
		starterPackSkuSet = Variant(resources, SwrveConstants.AbTest.Id.StarterPackSkuSet, SwrveConstants.AbTest.ResourceAttribute.StarterPackSkuSet, starterPackSkuSet);
	}

	private static T Variant<T>(SwrveResourceManager resources, string resourceId, string attribute, T current) where T : struct
	{
		// The current value's enum name is the fallback, so with no campaign the parse gives the
		// current value back.
		string value = resources.GetResourceAttribute(resourceId, attribute, current.ToString());
		try
		{
			// Case is ignored, so "VAR_ESCALATE" and "var_escalate" both give
			// StarterPackSkuSet.var_escalate.
			return SwrveUtility.ToEnum<T>(value, true);
		}
		catch (ArgumentException)
		{
			// A name that is not in the enum leaves the setting unchanged and logs a warning.
			Debug.LogWarning("Swrve: unknown variant " + value + " for " + attribute);
			return current;
		}
	}
}
