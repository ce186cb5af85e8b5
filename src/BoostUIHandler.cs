/*
 * Runs the booster popup. It shows prices and counts, freezes the game while the popup is open,
 * and adds boostTime to LevelData.levelTimer when a booster is used or bought. EnableBoostPopUp
 * stops time and mutes SFX. The use and buy handlers change GameManager fields and report spending
 * to analytics. The one-time paths end in UseBooster, whose coroutine restores time and closes the
 * popup. DisableBoostPopUp resumes time and opens the result screen instead. The static instance
 * property finds the component in the scene on first use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

/// <summary>
/// Serializable pair of a count and an enabled flag, held in the static boosterCountData.
/// </summary>
[Serializable]
public class BoosterCountData
{
    public int boosterCount;
    public bool isBoosterEnabled;
}

public class BoostUIHandler : MonoBehaviour
{

    public Transform useButton;
    public Transform getButton;
    public Transform gemHUD;

    public Text BoostOMultiplier;
    public GameObject BoostOCost;
    public Text BoostOCountTxt;
    public Button BoostOBuyButton;
    public Text BoostOBuyButtonTxt;

    public Text BoostCMultiplier;
    public GameObject BoostCCost;
    public Text BoostCCountTxt;
    public Button BoostCBuyButton;
    public Text BoostCBuyButtonTxt;

    public GameObject BoostPopUp;
    public Text BoostTimeLabel;
    public GameObject BoostInfoText;

    public Text comboPriceText;
    public Text boostPriceText;

    /// <summary>
    /// Stored through PlayerPrefsX, so the first-time info text appears once until that preference
    /// is cleared.
    /// </summary>
    public static bool isBoosterInfoTextShown
    {
        get { return PlayerPrefsX.GetBool("isBoosterInfoTextShown" , false); }
        set { PlayerPrefsX.SetBool("isBoosterInfoTextShown", value); }
    }

    /// <summary>
    /// boostTime is the number of seconds added to LevelData.levelTimer per boost. Both prices are
    /// taken from GameManager.TG, and comboTimeBoostCount is added to GameManager.TB on each combo
    /// purchase.
    /// </summary>
    public static float boostTime = 30f;
    public static int oneTimeBoostPrice = 2;
    public static int comboTimeBoostprice = 35;
    public static int comboTimeBoostCount = 20;

    private static BoostUIHandler _instance;

    public static BoosterCountData boosterCountData = new BoosterCountData();
    public static BoostUIHandler instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<BoostUIHandler>();
            return _instance;
        }
    }

    /// <summary>
    /// Rebuilds the labels and the one-time button from GameManager.TB. Listeners are cleared
    /// first, so repeated calls leave exactly one handler. For example, TB = 0 shows price 2 and
    /// "get", and a click buys; TB = 3 shows "use", hides the cost, and a click spends one.
    /// </summary>
    public void UpdateBoostUI()
    {
        comboPriceText.text = comboTimeBoostprice.ToString();
        // Replaces the "[]" placeholder in the localized text with the count, for example 20.
        BoostCCountTxt.text = Localization.ReplaceLocalize("getBoosts" , "[]" , comboTimeBoostCount.ToString());
        BoostOCountTxt.text = Localization.Get("youHave") + GameManager.TB;

        BoostOBuyButton.onClick.RemoveAllListeners();
        if (GameManager.TB <= 0)
        {
            boostPriceText.text = oneTimeBoostPrice.ToString();
            BoostOBuyButtonTxt.text = Localization.Get("get");
            BoostOCost.SetActive(true);
            BoostOBuyButton.onClick.AddListener(delegate
            {
                BuyOneTimeBooster();
            });
        }
        else
        {
            BoostOBuyButtonTxt.text = Localization.Get("use");
            BoostOCost.SetActive(false);
            BoostOCountTxt.text = Localization.Get("youHave") + GameManager.TB;
            BoostOBuyButton.onClick.AddListener(delegate
            {
                UseOneTimeBooster();
            });
        }
    }

    public void EnableBoostPopUp()
    {
        if (!isBoosterInfoTextShown)
        {
            BoostInfoText.SetActive(true);
            isBoosterInfoTextShown = true;
        }
        // A timeScale of 0 freezes scaled time while the popup is open. closeBoosterPopUp and
        // DisableBoostPopUp set it back to 1.
        Time.timeScale = 0f;
        if (Global.isSfxOn && SoundManager.instance.GetSFXAudioSources().Length != 0)
        {
            for (int i = 0; i < SoundManager.instance.GetSFXAudioSources().Length; i++)
            {
                SoundManager.instance.GetSFXAudioSources()[i].enabled = false;
            }
        }
        BoostPopUp.SetActive(true);
    }

    public void OnClickInfoText()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (!BoostInfoText.activeSelf)
        {
            BoostInfoText.SetActive(true);
        }
        else
        {
            BoostInfoText.SetActive(false);
        }
    }

    public void UseOneTimeBooster()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (GameManager.TB <= 0)
        {
            return;
        }
        // Only reached when a booster is in stock, so the count never goes negative.
        GameManager.TB--;
        UseBooster();
    }

    /// <summary>
    /// Takes oneTimeBoostPrice from GameManager.TG and applies the boost at once through
    /// UseBooster, leaving GameManager.TB unchanged. If TG is short, the mini store opens instead.
    /// The tap sound plays in both branches.
    /// </summary>
    public void BuyOneTimeBooster()
    {
        if (GameManager.TG >= oneTimeBoostPrice)
        {
            GameManager.TG -= oneTimeBoostPrice;
            PlayerExperience.IncreaseXPForSourceAndSync();
            Global.sinkType = "Booster Purchase";
            Global.pcSunk = oneTimeBoostPrice.ToString();
            Global.gcSunk = "0";
            Global.gcSunkDouble = 0;
            Global.pcSunkDouble = oneTimeBoostPrice;
            // Builds a label without padding, for example the city name followed by " Lev7".
            Global.upgradeName = "" + CitySelectionState.cityNamesForAnalytics[Global.cityID] + " Lev" + Global.levelNumber;
            Global.itemCurrentUpgradeLevel = 0;
            // Uses the challenge level number when the city's challenge is unlocked and enabled
            // and the play button was not clicked. ToString("00") pads to two digits, so level 7
            // gives "level_07" and level 12 gives "level_12".
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                Global.currencySunkNameForSwrve = "booster.one_time." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".level_" + Global.challangeLevelNumber.ToString("00");
            }
            else
            {
                Global.currencySunkNameForSwrve = "booster.one_time." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".level_" + Global.levelNumber.ToString("00");
            }

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
            MainMenuState.instance.UpdateTreasury();

            GenerateCollectableCoins.instance.GenerateGolds(2, gemHUD.position, useButton.position);
            UseBooster();
        }
        else
        {
            MiniStoreScript.instance.DisplayMiniStore();
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }

    /// <summary>
    /// For example, with TG = 50 and TB = 0, TG becomes 15 and TB becomes 20, and UpdateBoostUI
    /// then switches the one-time button to "use". Unlike the one-time purchase, it does not call
    /// UseBooster, so the popup stays open for the player to use a booster.
    /// </summary>
    public void BuyComboTimeBooster()
    {
        if (GameManager.TG >= comboTimeBoostprice)
        {
            GameManager.TG -= comboTimeBoostprice;
            GameManager.TB += comboTimeBoostCount;
            PlayerExperience.IncreaseXPForSourceAndSync();
            Global.sinkType = "Booster Purchase";
            Global.pcSunk = comboTimeBoostprice.ToString();
            Global.gcSunk = "0";
            Global.gcSunkDouble = 0;
            Global.pcSunkDouble = comboTimeBoostprice;
            Global.upgradeName = "" + CitySelectionState.cityNamesForAnalytics[Global.cityID] + " Lev" + Global.levelNumber;
            Global.itemCurrentUpgradeLevel = 0;
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                Global.currencySunkNameForSwrve = "booster.combo_time." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".level_" + Global.challangeLevelNumber.ToString("00");
            }
            else
            {
                Global.currencySunkNameForSwrve = "booster.combo_time." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".level_" + Global.levelNumber.ToString("00");
            }

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
            MainMenuState.instance.UpdateTreasury();

            instance.UpdateBoostUI();
            GenerateCollectableCoins.instance.GenerateGolds(2, gemHUD.position, getButton.position);
        }
        else
        {
            MiniStoreScript.instance.DisplayMiniStore();
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }

    private void UseBooster()
    {
        StartCoroutine(closeBoosterPopUp());
    }

    /// <summary>
    /// timeScale is restored before waiting because WaitForSeconds counts scaled time and would not
    /// advance at 0. The wait is 1.5 s when TB is zero or less, which is the case after a direct
    /// one-time purchase, and 0.1 s otherwise.
    /// </summary>
    IEnumerator closeBoosterPopUp()
    {
        Time.timeScale = 1f;
        if (GameManager.TB <= 0)
        {
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }

        // Time is added and the popup hidden only when the timer has run past zero and customers
        // remain; otherwise BoostPopUp is left as it is.
        if (GameManager.instance.timeRemaining < 0 && !GameManager.instance.allCustDone)
        {
            LevelData.levelTimer += boostTime;
            GameManager.canGoInside = true;
            BoostPopUp.SetActive(false);
        }
    }

    /// <summary>
    /// Declining the boost resumes time and goes straight to the result screen, with no time added.
    /// </summary>
    public void DisableBoostPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Time.timeScale = 1f;
        BoostPopUp.SetActive(false);
        GameManager.instance.ShowResultSreen(GameManager.instance.customersWentForShowResult);
    }

}
