/*
 * Drives a two-offer in-app purchase popup, where offer index 0 is the first button and any other
 * index is the second. Server data arrives through a ServerIAPHandler event and fills prices,
 * reward totals, sprites and product ids for both offers into static and instance fields. Tapping
 * an offer calls OnPurchase, which either starts the store purchase once the tap sound has
 * finished, or stores the index in valToBuy and asks the handler to initialize the purchaser.
 * PurchaseSuccess then records globals and analytics for that index and schedules the currency
 * update. ProcessComplete closes the popup and raises isMiniStorePackPurchased for one second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.Purchasing;
using com.adjust.sdk.purchase;

/// <summary>
/// Relies on the first child holding the popup content and on an Image on the same GameObject
/// acting as the backdrop; show and hide both toggle these two together.
/// </summary>
public class MiniStoreScript : MonoBehaviour
{
    public Button firstOffer;
    public Button secondOffer;

    /// <summary>
    /// Static, so DisplayMiniStore can reapply the last received prices even if the popup opens
    /// after the data event has fired.
    /// </summary>
    public static string priceStringOne;
    public static string priceStringTwo;

    public Text buttonOnePrice;
    public Text buttonTwoPrice;

    public Text coinOneText;
    public Text coinTwoText;

    public Text gemOneText;
    public Text gemTwoText;

    /// <summary>
    /// Final reward totals computed in GetDataForLocalisedStrings; OnPurchase reads them for
    /// analytics and PurchaseSuccess reads them for the sourced-currency globals.
    /// </summary>
    public static int coinsOne;
    public static int gemsOne;

    public static int coinsTwo;
    public static int gemsTwo;

    public Text titleText;
    public Text subTitleText;
    public Text infoText;

    public Text lableOneText;
    public Text lableTwoText;

    public Image gemOneImage;
    public Image coinOneImage;
    public Image bgOneImage;
    public Image labelOneImage;

    public Image gemTwoImage;
    public Image coinTwoImage;
    public Image bgTwoImage;
    public Image labelTwoImage;

    /// <summary>
    /// Only the first Awake sets this, so a later copy of the component does not replace the
    /// existing reference.
    /// </summary>
    public static MiniStoreScript instance;

    /// <summary>
    /// Product id matched by OnPurchaseComplete; it keeps its previous value when the purchased id
    /// matches neither offer.
    /// </summary>
    private string skuBought;

    private string skuOne;
    private string skuTwo;

    /// <summary>
    /// True from ProcessComplete until SetPackPurchase runs one second later.
    /// </summary>
    public static bool isMiniStorePackPurchased;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Removes the handlers that Start adds, so the handler's events stop calling into this object
    /// once it is disabled.
    /// </summary>
    void OnDisable()
    {
        ServerIAPHandler.Instance.GetData -= GetDataForLocalisedStrings;
        ServerIAPHandler.Instance.PurchaseComplete -= OnPurchaseComplete;
    }

    void Start()
    {
        // Index 0 and 1 passed here are what OnPurchase and PurchaseSuccess map to the first and
        // second offer.
        firstOffer.onClick.AddListener(delegate () 
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            OnPurchase(0);
        });

        secondOffer.onClick.AddListener(delegate () {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            OnPurchase(1);
        });

        ServerIAPHandler.Instance.GetData += GetDataForLocalisedStrings;
        ServerIAPHandler.Instance.PurchaseComplete += OnPurchaseComplete;
    }

    /// <summary>
    /// Expects node["iapMSData"] to be an array with at least two entries whose numeric fields are
    /// strings; int.Parse throws on any non-numeric value, which stops the update partway and
    /// leaves later labels and sprites as they were.
    /// </summary>
    void GetDataForLocalisedStrings(JSONNode node , List<Sprite> sprites)
    {
        if(node != null && node["iapMSData"] != null)
        {
            priceStringOne = (string)node["iapMSData"][0]["price"];
            priceStringTwo = (string)node["iapMSData"][1]["price"];

            // Total = base reward × multiplier + bonus. For example, coinRewarded "100",
            // offerMultipier "2" and offerCoinRewarded "50" give 100 × 2 + 50 = 250 coins; gems
            // use the same formula with their own fields.
            coinsOne = int.Parse((string)node["iapMSData"][0]["coinRewarded"]) *
                int.Parse((string)node["iapMSData"][0]["offerMultipier"]) +
                int.Parse((string)node["iapMSData"][0]["offerCoinRewarded"]);

            coinsTwo = int.Parse((string)node["iapMSData"][1]["coinRewarded"]) *
               int.Parse((string)node["iapMSData"][1]["offerMultipier"]) +
               int.Parse((string)node["iapMSData"][1]["offerCoinRewarded"]);

            gemsOne = int.Parse((string)node["iapMSData"][0]["gemRewarded"]) *
                int.Parse((string)node["iapMSData"][0]["offerMultipier"]) +
                int.Parse((string)node["iapMSData"][0]["offerGemRewarded"]);

            gemsTwo = int.Parse((string)node["iapMSData"][1]["gemRewarded"]) *
               int.Parse((string)node["iapMSData"][1]["offerMultipier"]) +
               int.Parse((string)node["iapMSData"][1]["offerGemRewarded"]);

            coinOneText.text = coinsOne.ToString();
            gemOneText.text = gemsOne.ToString();

            coinTwoText.text = coinsTwo.ToString();
            gemTwoText.text = gemsTwo.ToString();

            // List.Find returns null when no sprite has the configured name, so an unmatched name
            // clears that Image's sprite.
            gemOneImage.sprite = sprites.Find(s => s.name == node["iapMSData"][0]["gemImageName"].Value);
            gemTwoImage.sprite = sprites.Find(s => s.name == node["iapMSData"][1]["gemImageName"].Value);

            coinOneImage.sprite = sprites.Find(s => s.name == node["iapMSData"][0]["coinImageName"].Value);
            coinTwoImage.sprite = sprites.Find(s => s.name == node["iapMSData"][1]["coinImageName"].Value);

            bgOneImage.sprite   = sprites.Find(s => s.name == node["iapMSData"][0]["bgImageName"].Value);
            bgTwoImage.sprite = sprites.Find(s => s.name == node["iapMSData"][1]["bgImageName"].Value);

            labelOneImage.sprite = sprites.Find(s => s.name == node["iapMSData"][0]["labelImageName"].Value);
            labelTwoImage.sprite = sprites.Find(s => s.name == node["iapMSData"][1]["labelImageName"].Value);

            // Stored product ids for the two offers; the purchase path itself uses the fixed ids
            // from CompleteProject.Purchaser.
            skuOne = node["iapMSData"][0]["skuName"].Value;
            skuTwo = node["iapMSData"][1]["skuName"].Value;

            // An empty price keeps whatever text the button already shows instead of blanking it.
            if (!string.IsNullOrEmpty(priceStringOne))
            {
                buttonOnePrice.text = priceStringOne;
            }
            if (!string.IsNullOrEmpty(priceStringTwo))
            {
                buttonTwoPrice.text = priceStringTwo;
            }
        }
    }

    /// <summary>
    /// Compares the store's product id ordinally, so case must match exactly. If both entries share
    /// one id, the second comparison runs last and its value is kept.
    /// </summary>
    void OnPurchaseComplete(JSONNode node, PurchaseEventArgs args, PurchasedProduct product)
    {        
        if (String.Equals(args.purchasedProduct.definition.id, node["iapMSData"][0]["skuName"].Value,
            StringComparison.Ordinal))
        {
            skuBought = node["iapMSData"][0]["skuName"].Value;
        }

        if (String.Equals(args.purchasedProduct.definition.id, node["iapMSData"][1]["skuName"].Value,
            StringComparison.Ordinal))
        {
            skuBought = node["iapMSData"][1]["skuName"].Value;
        }      
    }

    /// <summary>
    /// Reapplies the cached prices, shows the content and backdrop, hides the refill popup in game,
    /// and logs screen-shown events that carry Global.invokedFromState and Global.pitchID. The show
    /// and hide steps run both before and after the logging.
    /// </summary>
    public void DisplayMiniStore()
    {
        if (!string.IsNullOrEmpty(priceStringOne))
        {
            buttonOnePrice.text = priceStringOne;
        }

        if (!string.IsNullOrEmpty(priceStringTwo))
        {
            buttonTwoPrice.text = priceStringTwo;
        }

        transform.GetChild(0).gameObject.SetActive(true);
        gameObject.GetComponent<Image>().enabled = true;

        if (InGameState.instance != null && InGameState.instance.refillPopup.activeSelf)
        {
            InGameState.instance.refillPopup.SetActive(false);
        }

        AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.cms_store_screen_shown, null, true);
        Dictionary<string, string> my_event = new Dictionary<string, string>();
        my_event.Add("source_screen",Global.invokedFromState);
        my_event.Add("pitch_id",Global.pitchID);
        SwrveManager.GetInstance().LogEvent("screen_shown.store.cms_store", my_event);

        transform.GetChild(0).gameObject.SetActive(true);
        gameObject.GetComponent<Image>().enabled = true;

        if (InGameState.instance != null && InGameState.instance.refillPopup.activeSelf)
        {
            InGameState.instance.refillPopup.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the popup with a tap sound. In game it unpauses by setting timeScale to 1 unless the
    /// boost popup is still open, and unmutes effects. In the slot machine state it shows that
    /// screen's back button again.
    /// </summary>
    public void DisableMiniStore()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        transform.GetChild(0).gameObject.SetActive(false);
        gameObject.GetComponent<Image>().enabled = false;

        if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
        {
            if (!BoostUIHandler.instance.BoostPopUp.activeSelf)
            {
                Time.timeScale = 1;
            }
            SoundManager.instance.MuteAllSFXFromList(false);
        }

        if (MenuSystem.instance.CurrentStateID == StateID.SlotMachineState)
        {
            CoinToGemConverter.instance.slotMachineState.backButton.SetActive(true);
        }
    }

    /// <summary>
    /// Same close path as DisableMiniStore(), with the tap sound only when val is true. It then
    /// checks seasonal offers in a fixed priority: Thanksgiving when not cooling down, Cyber
    /// Monday, Christmas, then Chinese New Year. The first match shows its popup and sets
    /// isNotEnoughCurrencyPitch to true; with no match the flag is set to false.
    /// </summary>
    public void DisableMiniStore(bool val)
    {
        if (val)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }

        if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
        {
            if (!BoostUIHandler.instance.BoostPopUp.activeSelf)
            {
                Time.timeScale = 1;
            }
            SoundManager.instance.MuteAllSFXFromList(false);
        }
        
        transform.GetChild(0).gameObject.SetActive(false);
        gameObject.GetComponent<Image>().enabled = false;

        if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && (!Global.IsThanksGivingOfferCooldownPeriodOn))
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            MainMenuState.instance.thanksGivingEvent.DisplayThanksGivingPopUp();

        }
        else if (MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            MainMenuState.instance.thanksGivingEvent.DisplayCyberMondayPopUp();
        }
        else if (ChristmasOffer.instance.GetOfferDay() != -1)
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            ChristmasOffer.instance.DisplayChristmasOfferPopUp();
        }
        else if (ChineseNewYearEvent.instance.GetOfferDay() != -1)
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            ChineseNewYearEvent.instance.DisplayChineseOfferPopUp();
        }
        else {
            MainMenuState.instance.isNotEnoughCurrencyPitch = false;
        }

        // Clearing the shown-once flag and the previous list before CheckCascadeData lets the IAP
        // menu rebuild its offer cascade from a fresh parse of the server JSON, instead of
        // comparing against the last one.
        IAPMenuUIElements.OfferShownOnce = false;
        InAppPurchaseScript.instance.iAPMenuUIElements.prevFinalList = new List<JSONNode>();
        InAppPurchaseScript.instance.iAPMenuUIElements.CheckCascadeData(JSON.Parse(ServerIAPHandler.serverControlJSONData), ServerIAPHandler.AssetBundleSprites, false);

        if (MenuSystem.instance.CurrentStateID == StateID.SlotMachineState)
        {
            CoinToGemConverter.instance.slotMachineState.backButton.SetActive(true);
        }
    }

    /// <summary>
    /// Holds the tapped offer index while the purchaser initializes; -1 means nothing pending. It
    /// is reset on the direct purchase path, in PurchaseSuccess and in ProcessComplete.
    /// </summary>
    public static int valToBuy = -1;

    /// <summary>
    /// Without internet it shows the no-internet popup and returns before any timer or loading
    /// screen is touched. The operation timer and loading screen start only when no operation is
    /// already timed, so repeated taps keep the first start time.
    /// </summary>
    public void OnPurchase(int val)
    {
        if (!MenuSystem.CheckInternetConnection())
        {
            MainMenuState.instance.ShowNoInternetPopup();
            return;
        }

        if (!InAppPurchaseScript.instance.isOperationTimerStart)
        {
            InAppPurchaseScript.instance.isOperationTimerStart = true;
            InAppPurchaseScript.instance.operationStartTime = SessionHandler.instance.currentTimeFromServer;
            InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);
        }

        // Purchasing proceeds only with an initialized purchaser; otherwise the else branch defers
        // by storing the index.
        if (ServerIAPHandler.Instance.Purchaser != null && ServerIAPHandler.Instance.Purchaser.IsInitialized())
        {
            valToBuy = -1;

            // Any index other than 0 selects the second offer.
            if (val == 0)
            {
                InAppPurchaseScript.productSKU = CompleteProject.Purchaser.Mini_Store_1;
                Global.sKUGCValue = coinsOne.ToString();
                Global.sKUPCValue = gemsOne.ToString();
            }
            else
            {
                InAppPurchaseScript.productSKU = CompleteProject.Purchaser.Mini_Store_2;
                Global.sKUGCValue = coinsTwo.ToString();
                Global.sKUPCValue = gemsTwo.ToString();
            }

            InAppPurchaseScript.instance.SetSwrveData();

            // offerName falls back to the literal string "null" when the SKU has no popup id or
            // its id is "-1".
            if (ServerIAPHandler.Instance.popupIdsForMonetizationSwrve.ContainsKey(InAppPurchaseScript.productSKU))
            {
                if (ServerIAPHandler.Instance.popupIdsForMonetizationSwrve[InAppPurchaseScript.productSKU].Equals("-1"))
                {
                    InAppPurchaseScript.offerName = "null";
                }
                else
                {
                    InAppPurchaseScript.offerName = ServerIAPHandler.Instance.popupIdsForMonetizationSwrve[InAppPurchaseScript.productSKU];
                }
            }
            else
            {
                InAppPurchaseScript.offerName = "null";
            }

            // usdPrice is "0" when the handler has no USD price for this SKU.
            if (ServerIAPHandler.Instance.originalPriceInUsd.ContainsKey(InAppPurchaseScript.productSKU))
            {
                InAppPurchaseScript.usdPrice = ServerIAPHandler.Instance.originalPriceInUsd[InAppPurchaseScript.productSKU].ToString();
            }
            else
            {
                InAppPurchaseScript.usdPrice = "0";
            }

            // Content type comes from the counts that SetSwrveData just set: both non-zero gives
            // "combo". If both are zero, skuContent keeps its previous value.
            if (InAppPurchaseScript.coinsForSwrve != 0 && InAppPurchaseScript.gemsForSwrve != 0)
                InAppPurchaseScript.skuContent = "combo";
            else if (InAppPurchaseScript.coinsForSwrve != 0)
                InAppPurchaseScript.skuContent = "coins";
            else if (InAppPurchaseScript.gemsForSwrve != 0)
                InAppPurchaseScript.skuContent = "gems";

            InAppPurchaseScript.tapItemSKU = InAppPurchaseScript.productSKU;

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_iap_tapped);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            // The store call is delayed until the tap sound stops, through PurchaseAfterSound.
            StartCoroutine(PurchaseAfterSound());
        }
        else
        {
            // The index is stored so that a later step can retry once initialization finishes.
            valToBuy = val;

            if (ServerIAPHandler.Instance)
            {
                ServerIAPHandler.Instance.initilaizeParserForServerIAP();
            }
        }
    }

    /// <summary>
    /// Polls each frame until the effects source stops playing, then buys whatever productSKU holds
    /// at that moment.
    /// </summary>
    IEnumerator PurchaseAfterSound()
    {
        yield return new WaitUntil(() => SoundManager.instance.sfxSource.isPlaying == false);
        ServerIAPHandler.Instance.BuyConsumable(InAppPurchaseScript.productSKU);
    }

    /// <summary>
    /// Records a completed purchase. val picks which offer's totals, pack type and coin-fly origin
    /// to use, with 0 for the first and anything else for the second. str is the purchased product
    /// id.
    /// </summary>
    public void PurchaseSuccess(int val, string str)
    {
        InAppPurchaseScript.tapItemSKU = str;
        InAppPurchaseScript.product_id = InAppPurchaseScript.tapItemSKU;
        
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + InAppPurchaseScript.tapItemSKU; 
        Global.pitchID = "Mini Store";
        

        if (val == 0)
        {
            InAppPurchaseScript.instance.isInApp = true;
            Global.gcSourced = coinsOne.ToString();
            Global.pcSourced = gemsOne.ToString();
            Global.gcSourcedDouble = coinsOne;
            Global.pcSourcedDouble = gemsOne;
            // This running count drives the one-time spender segment events in the switch below.
            Global.noOfPurchasesDone++;
            
            Global.skuOfProduct = InAppPurchaseScript.tapItemSKU;
            Global.offerID = "null";
            Global.pitchResult = "Purchase Successful";

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);

            // The pack type is passed to UpdateOnSuccess, which credits the currency.
            InAppPurchaseScript.instance.packRequested = PackRequested.combo_pack_cms_5;

            // Spawns 10 coin and 10 gold pickups flying from the offer's parent to the currency
            // targets.
            GenerateCollectableCoins.instance.GenerateCoins(10, firstOffer.transform.parent.position, InAppPurchaseScript.instance.coinTargetPos.position);
            GenerateCollectableCoins.instance.GenerateGolds(10, firstOffer.transform.parent.position, InAppPurchaseScript.instance.goldTargetPos.position);
        }
        else
        {
            InAppPurchaseScript.instance.isInApp = true;
            Global.gcSourced = coinsTwo.ToString();
            Global.pcSourced = gemsTwo.ToString();
            Global.gcSourcedDouble = coinsTwo;
            Global.pcSourcedDouble = gemsTwo;
            Global.noOfPurchasesDone++;

            Global.skuOfProduct = InAppPurchaseScript.tapItemSKU;
            Global.offerID = "null";
            Global.pitchResult = "Purchase Successful";

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);

            InAppPurchaseScript.instance.packRequested = PackRequested.combo_pack_cms_10;

            GenerateCollectableCoins.instance.GenerateCoins(10, secondOffer.transform.parent.position, InAppPurchaseScript.instance.coinTargetPos.position);
            GenerateCollectableCoins.instance.GenerateGolds(10, secondOffer.transform.parent.position, InAppPurchaseScript.instance.goldTargetPos.position);
        }
        // The 0.5 second delay in UpdateOnSuccess lets the fly animation start before the balances
        // change.
        StartCoroutine(UpdateOnSuccess(InAppPurchaseScript.instance.packRequested));

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_succesful);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);

        InAppPurchaseScript.instance.isOperationTimerStart = false;
        valToBuy = -1;
        // Verification runs only when a price is known and is not the literal "null". Any
        // exception is caught and ignored, so the payer-type update and segment events below still
        // run.
        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            try
            {
                AdjustPurchase.VerifyPurchaseAndroid(InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.purchaseToken, InAppPurchaseScript.payLoad, InAppPurchaseScript.instance.VerificationInfoDelegate, "AdjustPurchase");
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_initiated);
            }
            catch (System.Exception)
            {

            }
        }
        InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;
        InAppPurchaseScript.SetTypeOfPayer();

        // The 1st, 2nd and 5th purchases mark segment slots 15, 16 and 17 and send their events.
        // Each slot is sent only once because its flag is checked first; other counts send
        // nothing.
        switch (Global.noOfPurchasesDone)
        {
            case 1:
                {
                    if (!Global.seg_container[15])
                    {
                        Global.seg_container[15] = true;
                        Global.seg_temp_container[15] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                        TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString());
                    }
                    break;
                }

            case 2:
                {
                    if (!Global.seg_container[16])
                    {
                        Global.seg_container[16] = true;
                        Global.seg_temp_container[16] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                        TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString());
                    }
                    break;
                }
            case 5:
                {
                    if (!Global.seg_container[17])
                    {
                        Global.seg_container[17] = true;
                        Global.seg_temp_container[17] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                        TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString());
                    }
                    break;
                }
        }

        // Cleared last, after every step above has read the tapped SKU.
        InAppPurchaseScript.tapItemSKU = string.Empty;
    }

    /// <summary>
    /// Waits half a second, then credits the pack through InAppPurchaseScript.
    /// </summary>
    IEnumerator UpdateOnSuccess(PackRequested pack)
    {
        yield return new WaitForSeconds(0.5f);
        InAppPurchaseScript.instance.UpdateCoinsAndGoldAfterAnim(pack);
    }

    /// <summary>
    /// Calls the no-argument DisableMiniStore, so closing here also plays the tap sound and skips
    /// the seasonal-offer checks.
    /// </summary>
    public void ProcessComplete()
    {
        isMiniStorePackPurchased = true;
        // SetPackPurchase is called by name, so renaming that method stops the flag from
        // resetting.
        Invoke("SetPackPurchase", 1f);

        DisableMiniStore();
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        valToBuy = -1;
    }

    /// <summary>
    /// Runs one second after ProcessComplete. The offer day it reads is not used before the flag is
    /// cleared.
    /// </summary>
    void SetPackPurchase()
    {
        var offerDay = ChineseNewYearEvent.instance.GetOfferDay();

        isMiniStorePackPurchased = false;
    }
}
