using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides the tutorial prompts; each prompt object is named after its InGameBoardingIDs entry.
/// </summary>
public class OnBoarding : MonoBehaviour
{
	private static OnBoarding _instance;

	public static OnBoarding instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<OnBoarding>();
			}
			return _instance;
		}
	}

	public GameObject[] inGameOnBoardingObjs;
	public bool onBoardingPlaying;
	public bool onBoardingIsSkippable;
	/// <summary>
	/// Keeps the level clock from being shown to the player during a tutorial.
	/// </summary>
	public bool disableTimer;
	public InGameBoardingIDs currentBoardingID = InGameBoardingIDs.defaultID;

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	private GameObject Prompt(InGameBoardingIDs id)
	{
		return Array.Find(inGameOnBoardingObjs, prompt => prompt != null && prompt.name == id.ToString());
	}

	public void DisplayInGameOnBoarding(InGameBoardingIDs id)
	{
		currentBoardingID = id;
		onBoardingPlaying = true;
		GameObject prompt = Prompt(id);
		if (prompt != null)
		{
			prompt.SetActive(true);
		}
		Debug.Log("Onboarding: " + id);
	}

	public void HideInGameOnBoarding(InGameBoardingIDs id)
	{
		GameObject prompt = Prompt(id);
		if (prompt != null)
		{
			prompt.SetActive(false);
		}
		if (currentBoardingID == id)
		{
			currentBoardingID = InGameBoardingIDs.defaultID;
			onBoardingPlaying = false;
		}
	}

	/// <summary>
	/// Sets each prompt text again in the chosen language; a text's object is named after its key.
	/// </summary>
	public void LocalizeAgainOnboarding()
	{
		foreach (GameObject prompt in inGameOnBoardingObjs)
		{
			foreach (Text text in prompt.GetComponentsInChildren<Text>(true))
			{
				text.text = Localization.Get(text.name);
			}
		}
	}
}
