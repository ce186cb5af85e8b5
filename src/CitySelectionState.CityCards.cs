/*
 * Runs the city selection menu. Update starts the menu music once, turns Escape into back
 * navigation or a two-press exit, and shows the one-time city 14 onboarding when no popup is
 * blocking it. CheckCities fills each city card's lock state, glow and star and level counters. It
 * relies on CalculateStarsAchieved to refresh levelUnlockCount before the counter text reads it.
 * OnSelectCity records the chosen city in Global, then either sends a locked city to the
 * play-button flow or maps an unlocked one to a CityStateID.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CitySelectionState : MenuState
{
	private void Update()
	{
		// isAudioOn lets PlayBGSound run on the first frame only instead of restarting the track
		// every frame.
		if (!this.isAudioOn)
		{
			this.isAudioOn = true;
			SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN, -1, 0f);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape does nothing while back is disabled or while the sync, loading, reset-sync or
			// in-app message overlay is up.
			if (MenuSystem.isBackDisabled)
			{
				return;
			}
			if (MenuSystem.instance.dataSyncInProgressPopUp.activeSelf)
			{
				return;
			}
			if (MenuSystem.instance.loadingScreen.activeSelf)
			{
				return;
			}
			if (MenuSystem.instance.resetSyncPopUp.activeSelf)
			{
				return;
			}
			if (SwrveManager.GetInstance().IsIamEnabled)
			{
				return;
			}
			// OnBack may set back; only when it leaves back false does the press count toward
			// exiting. Clearing back afterwards makes each press start fresh.
			this.OnBack();
			if (!this.back)
			{
				// The first press sets exitValue to 1, saves the session, shows the hint and
				// schedules ResetExitValue in 2.5 s. A second press inside that window cancels the
				// reset and exits after 1 s. Invoke finds both methods by name string, so renaming
				// them silently breaks this.
				if (this.exitValue < 1)
				{
					this.exitValue = 1;
					SessionHandler.instance.SaveSessionData();
					base.Invoke("ResetExitValue", 2.5f);
					this.pressAgainToExit.SetActive(true);
				}
				else
				{
					base.CancelInvoke("ResetExitValue");
					this.pressAgainToExit.SetActive(false);
					base.Invoke("ExitGame", 1f);
				}
			}
			this.back = false;
		}
		InitPlugins.instance.CheckGoogleplayLoggIn();
		// IsAnyPopUpActive returns true when none of its popups is showing.
		// OnboardingSpaceCallOnce keeps this from firing more than once per instance.
		if (!Global.IsSpaceStreetTripOnBoardingDone && !this.OnboardingSpaceCallOnce && Global.unlockCityExperienceLevel[14] == 1 && this.ischeckforSpaceStreetOnBoarding && !Global.citiesUnlocked[14] && !OnBoarding.instance.onBoardingPlaying && this.IsAnyPopUpActive())
		{
			this.SpaceStreetOnBoarding(true);
			this.OnboardingSpaceCallOnce = true;
		}
		if (!this.isAnyPopup && !OnBoarding.instance.onBoardingPlaying)
		{
			// This block only runs while isAnyPopup is false, so once it becomes true it stays
			// true for the rest of this instance.
			this.isAnyPopup = (this.IsAnyPopUpActive() && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.defaultID);
			if (!this.isAnyPopup && DailyQuestUIHandler.Instance)
			{
				this.isAnyPopup = (!(DailyQuestUIHandler.Instance.isUIActive && DailyQuestUIHandler.isDailyQuestAnimationPlaying) || !OnBoarding.instance.onBoardingPlaying);
			}
		}
	}
	private bool IsAnyPopUpActive()
	{
		// The && chain stops at the first null singleton among DailyRewardSystem, MainMenuState,
		// SeasonalEventManager and ChineseNewYearEvent and returns false before their fields are
		// read.
		return DailyRewardSystem.instance != null && !DailyRewardSystem.instance.dailyRewardPopUp.activeSelf && !this.carnivalAnouncementTimerPopup.activeSelf && !this.freshUserGemRewardPopup.activeSelf && !this.dataLossRewardPopUp.activeSelf && MainMenuState.instance != null && !MainMenuState.instance.notificationPopUp.activeSelf && !this.welcomeBackRewardPopUp.activeSelf && SeasonalEventManager.instance != null && !SeasonalEventManager.instance.EventEndPopUp.activeSelf && !SeasonalEventManager.instance.seasonalEventAnnouncementPopUp1.activeSelf && ChineseNewYearEvent.instance != null && !ChineseNewYearEvent.instance.chineseBG.activeSelf && !ChineseNewYearEvent.instance.chineseOfferEventEndPopup.activeSelf && !MenuSystem.instance.starterPack.activeSelf && !this.allLevelsCompletedPopUp.activeSelf && !PersistentStarterPackSystem.instance.starterPack.activeSelf;
	}
	private void ExitGame()
	{
		// Notifications are set before the process is killed, because nothing after Kill runs.
		this.ResetExitValue();
		this.notificationManager.SetNotifications();
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}
	private void ResetExitValue()
	{
		this.exitValue = 0;
		this.pressAgainToExit.SetActive(false);
	}
	public void showToast(string msg)
	{
		AndroidNative.instance.ShowToast(msg, true);
	}
	public void CheckCities()
	{
		for (int i = 0; i < this.cities.Length; i++)
		{
			// Only indices 0 through totalCitiesImplemented are filled; cards past that keep their
			// scene state.
			if (i <= Global.totalCitiesImplemented)
			{
				this.cities[i].nameText.text = this.cities[i].name;
				// City 0 skips the locked and unlocked toggles and the glow setup; it only gets
				// its name and counters.
				if (i > 0)
				{
					this.cities[i].lockedNameText.text = this.cities[i].name;
					this.cities[i].itemLocked.SetActive(!Global.citiesUnlocked[i]);
					this.cities[i].itemUnlocked.SetActive(Global.citiesUnlocked[i]);
					// Challenge j marks card j, not card i. Each enabled, unlocked challenge also
					// hides the first three friend profile pictures.
					for (int j = 0; j < Global.isChallengeEnabled.Length; j++)
					{
						if (Global.isChallangeUnlocked[j] && Global.isChallengeEnabled[j])
						{
							for (int k = 0; k < 3; k++)
							{
								this.fbFriendUI.profilePics[k].gameObject.SetActive(false);
							}
							this.cities[j].challangeImage.SetActive(true);
						}
					}
					// The card glows and switches to the available lock art and colored background
					// once the player's level reaches the city's unlock level.
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[i] && i < Global.totalCitiesImplemented + 1)
					{
						this.cities[i].glowButton.SetActive(true);
						this.cities[i].glowButtonAnimator.enabled = true;
						this.cities[i].lockImage.sprite = this.cityAvailableLockImage;
						this.cities[i].truckForSaleText.gameObject.SetActive(true);
						this.cities[i].lockedCityBG.sprite = this.coloredCitySprites[i];
						this.cities[i].greyShadow.SetActive(false);
					}
				}
				if (i == 14)
				{
					// The string is built left to right, so CalculateStarsAchieved runs and
					// refreshes levelUnlockCount before the next line reads it. City 14 has 30
					// levels (90 stars) instead of the per-city totals.
					this.cities[i].allStarsAchievedText.text = this.CalculateStarsAchieved(i) + "/" + 90;
					this.cities[i].totalLevelsText.text = this.levelUnlockCount[i] + "/" + 30;
				}
				else
				{
					this.cities[i].allStarsAchievedText.text = this.CalculateStarsAchieved(i) + "/" + Global.totalLevelsPerCity[i] * 3;
					this.cities[i].totalLevelsText.text = this.levelUnlockCount[i] + "/" + Global.totalLevelsPerCity[i];
				}
			}
			// This runs on every pass, including indices past totalCitiesImplemented.
			// latestCityUnlocked is one-based, so city ID 3 gives 4.
			this.cities[Global.LatestUnlockedCityID].cityHighlight.SetActive(true);
			Global.latestCityUnlocked = Global.LatestUnlockedCityID + 1;
		}
	}
	public void LocalLizeForSaletext()
	{
		for (int i = 0; i < Global.totalCitiesImplemented + 1; i++)
		{
			if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[i] && i < Global.totalCitiesImplemented + 1)
			{
				if (this.cities[i].forsaleText != null)
				{
					if (!this.cities[i].forsaleText.activeSelf)
					{
						this.cities[i].forsaleText.SetActive(true);
					}
					if (Global.oldLanguageSelected == "Arabic")
					{
						this.cities[i].forsaleText.GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix(Localization.Get("forSale"), false, false);
						if (this.cities[i].forsaleText.GetComponent<Text>().alignment == TextAnchor.MiddleLeft)
						{
							this.cities[i].forsaleText.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						this.cities[i].forsaleText.GetComponent<Text>().text = Localization.Get("forSale");
					}
				}
			}
			else if (this.cities[i].forsaleText != null && this.cities[i].forsaleText.activeSelf)
			{
				this.cities[i].forsaleText.SetActive(false);
			}
		}
	}
	public int CalculateStarsAchieved(int cityID)
	{
		// Star counts are stored in one flat array, and the city's block starts at cityID times
		// its own level count. For example, city 2 with 20 levels reads indices 40 to 59. A level
		// with a nonzero star count adds to levelUnlockCount, and the sum of its stars is
		// returned.
		int num = cityID * Global.totalLevelsPerCity[cityID];
		int num2 = Global.totalLevelsPerCity[cityID] + num;
		int num3 = 0;
		this.levelUnlockCount[cityID] = 0;
		for (int i = num; i < num2; i++)
		{
			if (Global.starsAchievedPerLevel[i] != 0)
			{
				this.levelUnlockCount[cityID]++;
			}
			num3 += Global.starsAchievedPerLevel[i];
		}
		return num3;
	}
	public void OnSelectCity(int cityID)
	{
		// While back is disabled, a tap passes only during onboarding.
		if (MenuSystem.isBackDisabled && !OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		// During onboarding, only a tap on city 14 at the tapOnSpaceStreetUnlockBtn step gets
		// through.
		if (OnBoarding.instance.onBoardingPlaying && (OnBoarding.instance.currentBoardingID != InGameBoardingIDs.tapOnSpaceStreetUnlockBtn || cityID != 14))
		{
			return;
		}
		// That tap ends the onboarding: it hides the hint, marks the trip onboarding done and
		// enables back again.
		if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapOnSpaceStreetUnlockBtn && cityID == 14)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapOnSpaceStreetUnlockBtn);
			OnBoarding.instance.onBoardingPlaying = false;
			Global.IsSpaceStreetTripOnBoardingDone = true;
			MenuSystem.isBackDisabled = false;
		}
		Global.cityID = cityID;
		Global.TempCityID = Global.cityID;
		// Analytics numbers cities from 1, so city ID 0 is sent as 1.
		Global.locationNoForAnalytics = cityID + 1;
		if (!Global.citiesUnlocked[cityID])
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE, 0);
			// A locked city plays the disabled tap sound. It opens the play-button flow when the
			// for-sale hint is shown on city 6, or once the welcoming onboarding is done.
			if (this.onboardingTapforsale.activeSelf && cityID == 6)
			{
				this.OnClickStatPlayButton();
			}
			else
			{
				if (Global.isWelcomingOnBoardingDone)
				{
					this.OnClickStatPlayButton();
				}
			}
			if (!Global.IsCityUnlockOnBoardingDone)
			{
				Global.IsCityUnlockOnBoardingDone = true;
			}
		}
		else
		{
			if (!Global.IsCityUnlockOnBoardingDone)
			{
				Global.IsCityUnlockOnBoardingDone = true;
			}
			// Cities 1 to 16 set cityStateID only when no onboarding is playing; otherwise it
			// keeps its previous value. Any other ID sets NOWHERE.
			switch (cityID)
			{
			case 0:
				this.cityStateID = CityStateID.CITY0;
				break;
			case 1:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY1;
				}
				break;
			case 2:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY2;
				}
				break;
			case 3:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY3;
				}
				break;
			case 4:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY4;
				}
				break;
			case 5:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY5;
				}
				break;
			case 6:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY6;
				}
				break;
			case 7:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY7;
				}
				break;
			case 8:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY8;
				}
				break;
			case 9:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY9;
				}
				break;
			case 10:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY10;
				}
				break;
			case 11:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY11;
				}
				break;
			case 12:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY12;
				}
				break;
			case 13:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY13;
				}
				break;
			case 14:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY14;
				}
				break;
			case 15:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY15;
				}
				break;
			case 16:
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					this.cityStateID = CityStateID.CITY16;
				}
				break;
			default:
				this.cityStateID = CityStateID.NOWHERE;
				break;
			}
		}
	}
}
