/*
 * Turns a completed store purchase into in-game currency and tracking. purchaseSucceededEvent
 * picks a pitch context from the open menu or scene. It then matches the SKU against the constants
 * below to choose a PackValue entry, adding an offerPercent bonus for event SKUs, writes the
 * amounts into Global, and calls CoinLerpAnim. CoinLerpAnim spawns the flying coins or gems and
 * starts CreditAfterAnim, which waits half a real-time second and then adds the Global amounts to
 * the totals once, guarded by isInApp. The method then starts Adjust purchase verification, sends
 * spender-segment events and clears tapItemSKU.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using com.adjust.sdk.purchase;
using Facebook.Unity;
using com.adjust.sdk;
using TopicsAndProperties;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
public partial class InAppPurchaseScript : MonoBehaviour
{
    /// <summary>
    /// Handles a successful purchase of sku; the receipt argument is not read in this method. A
    /// null sku keeps whatever the static tapItemSKU already holds. Each matched pack sets isInApp,
    /// packRequested and the Global amounts before calling CoinLerpAnim. packRequested is captured
    /// at that call, and the Global amounts are read half a second later by the delayed credit, so
    /// all of them must be in place first.
    /// </summary>
    public void purchaseSucceededEvent(string sku, string receipt)
    {
        // Hides the loading overlay before anything else; it is hidden again at the very end, so
        // the overlay is off on every path through this method.
        thanksGivingEvent.loadingScreen.SetActive(false);
        // A null sku falls back to tapItemSKU as it stands. Because the method ends by setting
        // tapItemSKU to String.Empty, a second call with a null sku sees an empty string, passes
        // the null check below and matches no pack.
        if (sku != null)
        { tapItemSKU = sku; }

        // Persists a bool under the key "Added" through PlayerPrefsX; it is written on every call,
        // whichever SKU arrives and even if none matches.
        PlayerPrefsX.SetBool("Added", true);

        // Analytics source fields; sourceName is "SKU_" plus the SKU, e.g. "SKU_gempack3" for the
        // third standard gem pack.
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + tapItemSKU;

        // Set before any CoinLerpAnim call below asks GenerateCollectableCoins to spawn coins or
        // golds.
        GenerateCollectableCoins.instance.isMenuHUD = true;

        // Chooses Global.pitchID from where the purchase happened. When either event trigger is
        // reached and the event's menu-HUD coin offer is showing, the empty branch leaves pitchID
        // as it was. Otherwise the first enabled state wins.
        if ((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()) && thanksGivingEvent.menuHUDCoinOffer.activeSelf == true)
        {
        }
        else if (CitySelectionState.instance.enabled)
        {
            // City selection takes priority over the store when both states are enabled at once.
            Global.pitchID = "City Select";
        }
        else if (StoreMenuState.instance.enabled)
        {
            Global.pitchID = "Store";
        }
        else
        {
            // Falls back to the active scene name. Only the fifteen scenes City1 to City15 map to
            // a pitch label; any other scene name leaves pitchID unchanged from its previous
            // value.
            switch (SceneManager.GetActiveScene().name)
            {
                case "City1":
                case "City2":
                case "City3":
                case "City4":
                case "City5":
                case "City6":
                case "City7":
                case "City8":
                case "City9":
                case "City10":
                case "City11":
                case "City12":
                case "City13":
                case "City14":
                case "City15":
                    // All fifteen city scenes share this one label, so the pitch does not record
                    // which city was open.
                    Global.pitchID = "Level Select";
                    break;
            }
        }

        // Skipped only when tapItemSKU is null, that is, when both the sku argument and the stored
        // SKU were null; then only the closing steps after this block run.
        if (tapItemSKU != null)
        {
            // The switch covers the starter, offer, combo and event SKUs, and the if chain after
            // it covers the standard packs. No SKU constant appears in both, so at most one place
            // credits a purchase. An unknown SKU matches neither: nothing is credited and
            // noOfPurchasesDone does not rise, but the two transaction events below are still
            // sent.
            switch (tapItemSKU)
            {
                // Pays the same base amounts as coinpack2, entry 1 of purchaseValueForCoinPack,
                // with no offerPercent bonus, and flies coins from slot 1.
                case SKU_starter_coin_pack:
                    {
                        // isInApp opens the guard in UpdateCoinsAndGoldAfterAnim; if it stayed
                        // false the delayed credit would return without adding anything.
                        isInApp = true;
                        // The string forms feed analytics; the double forms are what
                        // UpdateCoinsAndGoldAfterAnim truncates to int and adds to the totals.
                        Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForCoinPack[1].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForCoinPack[1].gems;


                        // Counts this purchase; the segment switch near the end reads the new
                        // count.
                        Global.noOfPurchasesDone += 1;

                        //If purchased, purchase pack is set as starter pack, Because if starter pack is not purchased, it is mentioned as 0(default)
                        packRequested = PackRequested.starter_coin_pack;
                        // Marks that a starter pack was bought; this case touches neither
                        // IsPurchasedHigherThanStarterPack nor PurchasedIAP_ID.
                        PitchSystem.IsPurchasedStarterPack = true;
                        // skuOfProduct is set only by the starter and offer cases; the event,
                        // combo and standard packs leave whatever value it already had.
                        Global.skuOfProduct = tapItemSKU;

                        // packRequested must already hold the new pack here, because CoinLerpAnim
                        // hands its current value to the delayed credit.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                        // Reset right after the animation starts; the shared reset after the
                        // switch writes the same values again.
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // Event packs add offerPercent percent of the base entry, multiplying before the
                // integer division. Example: 1000 coins at offerPercent 20 gives 1000*20/100 = 200
                // bonus, 1200 in all; 55 coins at 15 gives 825/100 = 8, so 63. The product
                // coins*offerPercent is int arithmetic and must stay within int range.
                case ChristmasOffer_SKU_coinpack2:
                    {
                        isInApp = true;
                        // With offerPercent 0 the pack pays exactly its base entry; nothing here
                        // clamps the percent, so a negative value would lower the payout.
                        int coinsOffer = purchaseValueForCoinPack[1].coins * offerPercent / 100;
                        int gemsOffer = purchaseValueForCoinPack[1].gems * offerPercent / 100;

                        // coinsToAdd is the same total that the double form below computes again
                        // from the entry.
                        int coinsToAdd = purchaseValueForCoinPack[1].coins + coinsOffer;
                        Global.gcSourced = coinsToAdd.ToString();
                        // The gem bonus uses the same percent, computed separately, so coins and
                        // gems are each truncated on their own.
                        Global.pcSourced = (purchaseValueForCoinPack[1].gems + gemsOffer).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[1].coins + coinsOffer);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[1].gems + gemsOffer);

                        Global.noOfPurchasesDone += 1;

                        // Unlike the higher event packs, the coinpack2 variants leave
                        // IsPurchasedHigherThanStarterPack unchanged.
                        packRequested = PackRequested.christmasOffer_coinpack2;

                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                    }
                    break;

                // Identical payout to the Christmas coinpack2 case: entry 1 plus the offerPercent
                // bonus, coins flown from slot 1; only packRequested differs.
                case ChineseOffer_SKU_coinpack2:
                    {
                        isInApp = true;
                        int coinsOffer1 = purchaseValueForCoinPack[1].coins * offerPercent / 100;
                        int gemsOffer1 = purchaseValueForCoinPack[1].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[1].coins + coinsOffer1).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[1].gems + gemsOffer1).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[1].coins + coinsOffer1);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[1].gems + gemsOffer1);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_coinPack2;

                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                    }
                    break;

                // Entry 2 plus bonus. From pack 3 upward the coin event SKUs also set
                // IsPurchasedHigherThanStarterPack.
                case ChristmasOffer_SKU_coinpack3:
                    {
                        isInApp = true;
                        int coinsOffer2 = purchaseValueForCoinPack[2].coins * offerPercent / 100;
                        int gemsOffer2 = purchaseValueForCoinPack[2].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[2].coins + coinsOffer2).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[2].gems + gemsOffer2).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[2].coins + coinsOffer2);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[2].gems + gemsOffer2);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.christmasOffer_coinpack3;
                        // Only ever set to true in this method; no path here sets it back to
                        // false.
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        // Coins only: isCoins true and isGems false, so no gems fly even if entry
                        // 2 also holds gems, though both amounts are still credited.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                    }
                    break;

                // Same payout and flags as the Christmas coinpack3 case, entry 2 and slot 2.
                case ChineseOffer_SKU_coinpack3:
                    {
                        isInApp = true;
                        int coinsOffer3 = purchaseValueForCoinPack[2].coins * offerPercent / 100;
                        int gemsOffer3 = purchaseValueForCoinPack[2].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[2].coins + coinsOffer3).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[2].gems + gemsOffer3).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[2].coins + coinsOffer3);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[2].gems + gemsOffer3);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_coinPack3;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                    }
                    break;

                // Entry 3 plus bonus, coins flown from slot 3. Example with entry 3 at 5000 coins
                // and offerPercent 10: 5000 + 500 = 5500 credited.
                case ChristmasOffer_SKU_coinpack4:
                    {
                        isInApp = true;
                        int coinsOffer4 = purchaseValueForCoinPack[3].coins * offerPercent / 100;
                        int gemsOffer4 = purchaseValueForCoinPack[3].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[3].coins + coinsOffer4).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[3].gems + gemsOffer4).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[3].coins + coinsOffer4);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[3].gems + gemsOffer4);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.christmasOffer_coinpack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                    }
                    break;

                // Mirrors the Christmas coinpack4 case with its own packRequested value.
                case ChineseOffer_SKU_coinpack4:
                    {
                        isInApp = true;
                        int coinsOffer5 = purchaseValueForCoinPack[3].coins * offerPercent / 100;
                        int gemsOffer5 = purchaseValueForCoinPack[3].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[3].coins + coinsOffer5).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[3].gems + gemsOffer5).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[3].coins + coinsOffer5);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[3].gems + gemsOffer5);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_coinPack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                    }
                    break;

                // Entry 4 plus bonus, coins flown from slot 4.
                case ChristmasOffer_SKU_coinpack5:
                    {
                        isInApp = true;
                        int coinsOffer7 = purchaseValueForCoinPack[4].coins * offerPercent / 100;
                        int gemsOffer7 = purchaseValueForCoinPack[4].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[4].coins + coinsOffer7).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[4].gems + gemsOffer7).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[4].coins + coinsOffer7);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[4].gems + gemsOffer7);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.christmasOffer_coinpack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                    }
                    break;

                // Same payout and flags as the Christmas coinpack5 case.
                case ChineseOffer_SKU_coinpack5:
                    {
                        isInApp = true;
                        int coinsOffer8 = purchaseValueForCoinPack[4].coins * offerPercent / 100;
                        int gemsOffer8 = purchaseValueForCoinPack[4].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[4].coins + coinsOffer8).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[4].gems + gemsOffer8).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[4].coins + coinsOffer8);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[4].gems + gemsOffer8);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_coinPack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                    }
                    break;

                // Pack 6 reads entry 6, not 5, of purchaseValueForCoinPack and flies from
                // coinStartPos[6]; entry 5 is the one the combo packs read. No Christmas variant
                // of pack 6 exists among the SKUs.
                case ChineseOffer_SKU_coinpack6:
                    {
                        isInApp = true;
                        int coinsOffer9 = purchaseValueForCoinPack[6].coins * offerPercent / 100;
                        int gemsOffer9 = purchaseValueForCoinPack[6].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForCoinPack[6].coins + coinsOffer9).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[6].gems + gemsOffer9).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForCoinPack[6].coins + coinsOffer9);
                        Global.pcSourcedDouble = (double)(purchaseValueForCoinPack[6].gems + gemsOffer9);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_coinPack6;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
                    }
                    break;

                // Reads entry 2 of purchaseValueForGemPack, the same entry as gempack3, with no
                // bonus.
                case SKU_starter_gem_pack:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForGemPack[2].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForGemPack[2].gems;

                        Global.noOfPurchasesDone += 1;

                        //If purchased, purchase pack is set as starter pack, Because if starter pack is not purchased, it is mentioned as 0(default)
                        packRequested = PackRequested.starter_gem_pack;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        // Reports the pitch as taken only while the PitchSystem starter-pack timer
                        // has not ended; after it ends the purchase is still credited but
                        // pitch_action_taken is not sent.
                        if (!PitchSystem.IsStarterPackTimerEnded)
                        {
                            // pitchResult and offerID hold these values only around the
                            // pitch_action_taken send and are reset to "null" right after the
                            // animation starts.
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }

                        // Gems only, from slot 2, matching entry 2 that this case reads.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // Gem event packs follow the coin formula on purchaseValueForGemPack: entry index
                // is the pack number minus one, and the bonus applies to both the coins and the
                // gems of the entry.
                case ChristmasOffer_SKU_gempack2:
                    {
                        isInApp = true;
                        int coinsOffer11 = purchaseValueForGemPack[1].coins * offerPercent / 100;
                        int gemsOffer11 = purchaseValueForGemPack[1].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[1].coins + coinsOffer11).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[1].gems + gemsOffer11).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[1].coins + coinsOffer11);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[1].gems + gemsOffer11);

                        Global.noOfPurchasesDone += 1;

                        // The gempack2 and gempack3 event variants do not set
                        // IsPurchasedHigherThanStarterPack; only gem event packs 4 and up do.
                        packRequested = PackRequested.christmasOffer_gempack2;

                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);

                    }
                    break;

                // Entry 2 plus bonus, gems from slot 2.
                case ChristmasOffer_SKU_gempack3:
                    {
                        isInApp = true;
                        int coinsOffer12 = purchaseValueForGemPack[2].coins * offerPercent / 100;
                        int gemsOffer12 = purchaseValueForGemPack[2].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[2].coins + coinsOffer12).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[2].gems + gemsOffer12).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[2].coins + coinsOffer12);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[2].gems + gemsOffer12);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.christmasOffer_gempack3;

                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);

                    }
                    break;

                // Entry 3 plus bonus; the first gem event pack that sets
                // IsPurchasedHigherThanStarterPack.
                case ChristmasOffer_SKU_gempack4:
                    {
                        isInApp = true;
                        int coinsOffer13 = purchaseValueForGemPack[3].coins * offerPercent / 100;
                        int gemsOffer13 = purchaseValueForGemPack[3].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[3].coins + coinsOffer13).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[3].gems + gemsOffer13).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[3].coins + coinsOffer13);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[3].gems + gemsOffer13);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.christmasOffer_gempack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);

                    }
                    break;

                // Entry 4 plus bonus, gems from slot 4.
                case ChristmasOffer_SKU_gempack5:
                    {
                        isInApp = true;
                        int coinsOffer14 = purchaseValueForGemPack[4].coins * offerPercent / 100;
                        int gemsOffer14 = purchaseValueForGemPack[4].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[4].coins + coinsOffer14).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[4].gems + gemsOffer14).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[4].coins + coinsOffer14);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[4].gems + gemsOffer14);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.christmasOffer_gempack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);

                    }
                    break;

                // Same payout and flags as the Christmas gempack2 case.
                case ChineseOffer_SKU_gempack2:
                    {
                        isInApp = true;
                        int coinsOffer15 = purchaseValueForGemPack[1].coins * offerPercent / 100;
                        int gemsOffer15 = purchaseValueForGemPack[1].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[1].coins + coinsOffer15).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[1].gems + gemsOffer15).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[1].coins + coinsOffer15);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[1].gems + gemsOffer15);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_gemPack2;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                    }
                    break;

                // Same payout and flags as the Christmas gempack3 case.
                case ChineseOffer_SKU_gempack3:
                    {
                        isInApp = true;
                        int coinsOffer16 = purchaseValueForGemPack[2].coins * offerPercent / 100;
                        int gemsOffer16 = purchaseValueForGemPack[2].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[2].coins + coinsOffer16).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[2].gems + gemsOffer16).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[2].coins + coinsOffer16);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[2].gems + gemsOffer16);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_gemPack3;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                    }
                    break;

                // Same payout and flags as the Christmas gempack4 case.
                case ChineseOffer_SKU_gempack4:
                    {
                        isInApp = true;
                        int coinsOffer17 = purchaseValueForGemPack[3].coins * offerPercent / 100;
                        int gemsOffer17 = purchaseValueForGemPack[3].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[3].coins + coinsOffer17).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[3].gems + gemsOffer17).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[3].coins + coinsOffer17);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[3].gems + gemsOffer17);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_gemPack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                    }
                    break;

                // Same payout and flags as the Christmas gempack5 case.
                case ChineseOffer_SKU_gempack5:
                    {
                        isInApp = true;
                        int coinsOffer18 = purchaseValueForGemPack[4].coins * offerPercent / 100;
                        int gemsOffer18 = purchaseValueForGemPack[4].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[4].coins + coinsOffer18).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[4].gems + gemsOffer18).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[4].coins + coinsOffer18);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[4].gems + gemsOffer18);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_gemPack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                    }
                    break;

                // Entry 6 and slot 6, skipping entry 5 just as the coin pack 6 case does.
                case ChineseOffer_SKU_gempack6:
                    {
                        isInApp = true;
                        int coinsOffer21 = purchaseValueForGemPack[6].coins * offerPercent / 100;
                        int gemsOffer21 = purchaseValueForGemPack[6].gems * offerPercent / 100;

                        Global.gcSourced = (purchaseValueForGemPack[6].coins + coinsOffer21).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[6].gems + gemsOffer21).ToString();
                        Global.gcSourcedDouble = (double)(purchaseValueForGemPack[6].coins + coinsOffer21);
                        Global.pcSourcedDouble = (double)(purchaseValueForGemPack[6].gems + gemsOffer21);

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.chineseOffer_gemPack6;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
                    }
                    break;

                // The combo pack reads entry 5 of purchaseValueForCoinPack, both its coins and its
                // gems.
                case SKU_combo_pack:
                    {
                        isInApp = true;
                        // No offerPercent bonus here; the combo packs pay the entry exactly as
                        // configured.
                        Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForCoinPack[5].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForCoinPack[5].gems;

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.combopack1;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        // PurchasedIAP_ID only rises: a stored 9 becomes 12, while a stored 12 or
                        // 39 is kept.
                        if (PitchSystem.PurchasedIAP_ID < 12)
                        {
                            PitchSystem.PurchasedIAP_ID = 12;
                        }

                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        // Both flags true, so coins and gems fly from slot 4 together, each as its
                        // own batch of 10.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
                    }
                    break;

                // Pays exactly the combo pack amounts, entry 5 with no bonus, but raises
                // PurchasedIAP_ID to at least 39 instead of 12.
                case Easter_SKU_combo_pack:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForCoinPack[5].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForCoinPack[5].gems;

                        // The same single increment as the += 1 in the other cases.
                        Global.noOfPurchasesDone++;

                        packRequested = PackRequested.easterOffer_comboPack;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        // 39 is the highest threshold in this method, so once it is stored no
                        // other pack here changes PurchasedIAP_ID.
                        if (PitchSystem.PurchasedIAP_ID < 39)
                        {
                            PitchSystem.PurchasedIAP_ID = 39;
                        }

                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
                    }
                    break;

                // starter_coin_pack1 reads entry 7 of the coin array, unlike starter_coin_pack,
                // which reads entry 1.
                case SKU_starter_coin_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[7].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[7].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForCoinPack[7].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForCoinPack[7].gems;

                        Global.noOfPurchasesDone += 1;

                        //If purchased, purchase pack is set as starter pack, Because if starter pack is not purchased, it is mentioned as 0(default)
                        packRequested = PackRequested.starter_coin_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        // The pitch is counted only when a PitchSystem instance exists and its
                        // starterPack object is active; without one the purchase is credited and
                        // no pitch event is sent.
                        if (PitchSystem.instance != null)
                        {
                            if (PitchSystem.instance.starterPack.activeSelf == true)
                            {
                                Global.pitchResult = "Purchase Successful";
                                Global.offerID = "double";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                            }
                        }

                        // Flies from slot 2 although it reads entry 7; each case chooses the slot
                        // and the entry index separately.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // Offer coin pack 1 reads coin entry 8, flies from slot 3 and sets
                // IsPurchasedStarterPack like the starter packs do.
                case SKU_offer_coin_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[8].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[8].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForCoinPack[8].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForCoinPack[8].gems;

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.offer_coin_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null)
                        {
                            // Here the offer popup, not the starter pack, must be active for
                            // pitch_action_taken to be sent.
                            if (PitchSystem.instance.offerPopup.activeSelf == true)
                            {
                                Global.pitchResult = "Purchase Successful";
                                Global.offerID = "double";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                            }
                        }

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // Offer coin pack 2 reads coin entry 9 and flies from slot 4. Index 9 is the
                // highest read, so purchaseValueForCoinPack needs at least ten entries or this
                // case throws IndexOutOfRangeException.
                case SKU_offer_coin_pack2:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[9].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[9].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForCoinPack[9].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForCoinPack[9].gems;

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.offer_coin_pack2;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null)
                        {
                            if (PitchSystem.instance.offerPopup.activeSelf == true)
                            {
                                Global.pitchResult = "Purchase Successful";
                                Global.offerID = "double";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                            }
                        }

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // Offer gem pack 1 reads gem entry 8 and flies gems only, from slot 3.
                case SKU_offer_gem_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[8].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[8].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForGemPack[8].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForGemPack[8].gems;

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.offer_gem_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null)
                        {
                            if (PitchSystem.instance.offerPopup.activeSelf == true)
                            {
                                Global.pitchResult = "Purchase Successful";
                                Global.offerID = "double";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                            }
                        }

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // Offer gem pack 2 reads gem entry 9, so purchaseValueForGemPack also needs at
                // least ten entries.
                case SKU_offer_gem_pack2:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[9].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[9].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForGemPack[9].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForGemPack[9].gems;

                        Global.noOfPurchasesDone += 1;

                        packRequested = PackRequested.offer_gem_pack2;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null)
                        {
                            if (PitchSystem.instance.offerPopup.activeSelf == true)
                            {
                                Global.pitchResult = "Purchase Successful";
                                Global.offerID = "double";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                            }
                        }

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;

                // starter_gem_pack1 reads gem entry 7 and, like starter_coin_pack1, needs the
                // PitchSystem starterPack to be active to report the pitch.
                case SKU_starter_gem_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[7].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[7].gems.ToString();
                        Global.gcSourcedDouble = (double)purchaseValueForGemPack[7].coins;
                        Global.pcSourcedDouble = (double)purchaseValueForGemPack[7].gems;

                        Global.noOfPurchasesDone += 1;

                        //If purchased, purchase pack is set as starter pack, Because if starter pack is not purchased, it is mentioned as 0(default)
                        packRequested = PackRequested.starter_gem_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null)
                        {
                            if (PitchSystem.instance.starterPack.activeSelf == true)
                            {
                                Global.pitchResult = "Purchase Successful";
                                Global.offerID = "double";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                            }
                        }

                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                    }
                    break;
            }

            // Runs after whichever switch case matched, or after none, so the pitch fields are
            // "null" before the standard packs below are checked.
            Global.offerID = "null";
            Global.pitchResult = "null";



            // Both transaction events are sent for every non-null SKU, including ones that match
            // no pack.
            AnalyticsManager.instance.SendAnalyticsEvent
                (AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
            AnalyticsManager.instance.SendAnalyticsEvent
                (AnalyticsManager.AnalyticsEventName.iap_dia_transaction_succesful);

            // Standard coinpack N reads coin entry N-1 for packs 1 to 5 and entry 6 for pack 6,
            // with no bonus.
            if (tapItemSKU == SKU_coinpack1)
            {
                isInApp = true;
                // Among the coin SKUs, entry 0 is read only by coinpack1.
                Global.gcSourced = purchaseValueForCoinPack[0].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[0].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForCoinPack[0].coins;
                Global.pcSourcedDouble = (double)purchaseValueForCoinPack[0].gems;


                //for analysis
                Global.noOfPurchasesDone += 1;

                // Standard packs set packRequested but never touch IsPurchasedStarterPack or
                // skuOfProduct.
                packRequested = PackRequested.coinpack1;

                Global.offerID = "null";
                Global.pitchResult = "null";

                // PurchasedIAP_ID is raised to this pack's value, never lowered; with a threshold
                // of 0, only a negative stored value changes.
                if (PitchSystem.PurchasedIAP_ID < 0)
                {
                    PitchSystem.PurchasedIAP_ID = 0;
                }

                // coinpack1 always flies from slot 0, whatever iAP_Type holds.
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
            }
            else if (tapItemSKU == SKU_coinpack2)
            {
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForCoinPack[1].coins;
                Global.pcSourcedDouble = (double)purchaseValueForCoinPack[1].gems;

                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.coinpack2;

                // Threshold 1 for coinpack2: a stored 0 becomes 1, anything at or above 1 is kept.
                if (PitchSystem.PurchasedIAP_ID < 1)
                {
                    PitchSystem.PurchasedIAP_ID = 1;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";

                // The start slot follows the layout in iAP_Type: case_none uses the slot matching
                // the entry index, case_10_20_30_40_50_60 one slot lower. For coinpack2 every
                // other value uses slot 1, the same as case_none.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                }
            }
            else if (tapItemSKU == SKU_coinpack3)
            {
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[2].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[2].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForCoinPack[2].coins;
                Global.pcSourcedDouble = (double)purchaseValueForCoinPack[2].gems;

                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.coinpack3;
                // coinpack3 is the first standard coin pack counted as higher than a starter pack.
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 2)
                {
                    PitchSystem.PurchasedIAP_ID = 2;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";

                // Example for coinpack3: slot 2 under case_none, 1 under case_10_20_30_40_50_60, 0
                // for any other layout.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
                }
            }
            else if (tapItemSKU == SKU_coinpack4)
            {
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[3].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[3].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForCoinPack[3].coins;
                Global.pcSourcedDouble = (double)purchaseValueForCoinPack[3].gems;


                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.coinpack4;
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 3)
                {
                    PitchSystem.PurchasedIAP_ID = 3;
                }
                Global.offerID = "null";
                Global.pitchResult = "null";

                // coinpack4 picks slot 3, 2 or 1 in the same layout order.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                }
            }
            else if (tapItemSKU == SKU_coinpack5)
            {
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[4].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[4].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForCoinPack[4].coins;
                Global.pcSourcedDouble = (double)purchaseValueForCoinPack[4].gems;

                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.coinpack5;
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 4)
                {
                    PitchSystem.PurchasedIAP_ID = 4;
                }
                Global.offerID = "null";
                Global.pitchResult = "null";

                // coinpack5 picks slot 4, 3 or 2 in the same layout order.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                }
            }
            else if (tapItemSKU == SKU_coinpack6)
            {
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[6].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[6].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForCoinPack[6].coins;
                Global.pcSourcedDouble = (double)purchaseValueForCoinPack[6].gems;

                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.coinpack6;
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 5)
                {
                    PitchSystem.PurchasedIAP_ID = 5;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";
                // coinpack6 uses slot 6 under case_none, but 4 and 3 under the other layouts,
                // skipping slot 5.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                }
            }

            else if (tapItemSKU == SKU_gempack1)
            {
                // Gem packs mirror the coin packs on purchaseValueForGemPack and pass isCoins
                // false, isGems true, so only gems fly. Their PurchasedIAP_ID thresholds continue
                // from 6 for gempack1 up to 11 for gempack6.
                isInApp = true;

                Global.gcSourced = purchaseValueForGemPack[0].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[0].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForGemPack[0].coins;
                Global.pcSourcedDouble = (double)purchaseValueForGemPack[0].gems;

                //for analysis
                Global.noOfPurchasesDone += 1;

                // gempack1 and gempack2 do not set the higher-than-starter flag.
                packRequested = PackRequested.gempack1;

                if (PitchSystem.PurchasedIAP_ID < 6)
                {
                    PitchSystem.PurchasedIAP_ID = 6;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";

                // gempack1 flies from slot 0 under every layout.
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
            }
            else if (tapItemSKU == SKU_gempack2)
            {
                isInApp = true;

                Global.gcSourced = purchaseValueForGemPack[1].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[1].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForGemPack[1].coins;
                Global.pcSourcedDouble = (double)purchaseValueForGemPack[1].gems;

                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.gempack2;

                if (PitchSystem.PurchasedIAP_ID < 7)
                {
                    PitchSystem.PurchasedIAP_ID = 7;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";

                // gempack2 slot choice is 1, 0 or 1 by layout, the same as coinpack2.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                }
            }
            else if (tapItemSKU == SKU_gempack3)
            {
                isInApp = true;

                Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForGemPack[2].coins;
                Global.pcSourcedDouble = (double)purchaseValueForGemPack[2].gems;


                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.gempack3;

                if (PitchSystem.PurchasedIAP_ID < 8)
                {
                    PitchSystem.PurchasedIAP_ID = 8;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";

                // gempack3 picks slot 2, 1 or 0 by layout, the same as coinpack3.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
                }
            }
            else if (tapItemSKU == SKU_gempack4)
            {
                isInApp = true;

                Global.gcSourced = purchaseValueForGemPack[3].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[3].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForGemPack[3].coins;
                Global.pcSourcedDouble = (double)purchaseValueForGemPack[3].gems;


                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.gempack4;
                // From gempack4 up the standard gem packs set IsPurchasedHigherThanStarterPack, as
                // coinpack3 and up do for coins.
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 9)
                {
                    PitchSystem.PurchasedIAP_ID = 9;
                }
                Global.offerID = "null";
                Global.pitchResult = "null";

                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                }
            }
            else if (tapItemSKU == SKU_gempack5)
            {
                isInApp = true;

                Global.gcSourced = purchaseValueForGemPack[4].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[4].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForGemPack[4].coins;
                Global.pcSourcedDouble = (double)purchaseValueForGemPack[4].gems;


                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.gempack5;
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 10)
                {
                    PitchSystem.PurchasedIAP_ID = 10;
                }
                Global.offerID = "null";
                Global.pitchResult = "null";

                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                }
            }
            else if (tapItemSKU == SKU_gempack6)
            {
                isInApp = true;

                Global.gcSourced = purchaseValueForGemPack[6].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[6].gems.ToString();
                Global.gcSourcedDouble = (double)purchaseValueForGemPack[6].coins;
                Global.pcSourcedDouble = (double)purchaseValueForGemPack[6].gems;


                //for analysis
                Global.noOfPurchasesDone += 1;

                packRequested = PackRequested.gempack6;
                PitchSystem.IsPurchasedHigherThanStarterPack = true;
                if (PitchSystem.PurchasedIAP_ID < 11)
                {
                    PitchSystem.PurchasedIAP_ID = 11;
                }

                Global.offerID = "null";
                Global.pitchResult = "null";
                // Same slot pattern as coinpack6: 6, 4 or 3, skipping slot 5.
                if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_none)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
                }
                else if (SwrveManager.GetInstance().iAP_Type == IAP_type.case_10_20_30_40_50_60)
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                }
                else
                {
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                }
            }
            // Same values as at the top; tapItemSKU is unchanged in between, so sourceName still
            // names this SKU.
            Global.sourceType = "IAP Purchase";
            Global.sourceName = "SKU_" + tapItemSKU;

            // Verification starts only when Global.IAPPrice holds a price: not null, not empty and
            // not the literal text "null".
            if (!String.IsNullOrEmpty(Global.IAPPrice)
                && !Global.IAPPrice.Equals("null"))
            {
                // Any exception inside is logged and skips the verification request and its two
                // events, including a FormatException from CurrencyToDouble when the price has no
                // digits.
                try
                {
                    // The price is parsed before anything else, so an unparseable price stops the
                    // block before verification is requested.
                    double newResult = CurrencyToDouble(Global.IAPPrice);

                    Dictionary<string, string> action = new Dictionary<string, string>();
                    // The Sku and OrderID entries come from the statics purchasedSKU and
                    // transaction_id, not from tapItemSKU.
                    action.Add("Sku", purchasedSKU);
                    action.Add("OrderID", transaction_id);

                    // Uses purchasedSKU, purchaseToken and payLoad as they stand at this moment;
                    // VerificationInfoDelegate receives the result and only logs it, so
                    // verification never changes what was credited.
                    AdjustPurchase.VerifyPurchaseAndroid(purchasedSKU, purchaseToken, payLoad, VerificationInfoDelegate, "AdjustPurchase");

                    // Sent right after the verification request, once for each of the two event
                    // names, only when nothing above in the try block threw.
                    AnalyticsManager.instance.SendAnalyticsEvent
                        (AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);

                    AnalyticsManager.instance.SendAnalyticsEvent
                        (AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_initiated);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Verify:: Double Verify Start3::" + ex.Message);
                }
            }

            // Segment events fire on purchase counts 1, 2 and 5 only; counts 3, 4 and 6 or more
            // send nothing. Once a seg_container slot is true, its event is not sent again from
            // here.
            switch (Global.noOfPurchasesDone)
            {
                // Count 1 uses slot 15 and the spender segment.
                case 1:
                    {
                        if (Global.seg_container[15] == false)
                        {
                            Global.seg_container[15] = true;
                            // seg_temp_container receives the same flag at the same moment as
                            // seg_container.
                            Global.seg_temp_container[15] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(
                                AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                            // The same segment name is also sent as a custom event through the
                            // second tracking SDK.
                            TiltingPoint.TiltingPointSDK.Instance
                                .TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString());
                        }
                    }
                    break;
                // Count 2 uses slot 16 and the repeat-spender segment.
                case 2:
                    {
                        if (Global.seg_container[16] == false)
                        {
                            Global.seg_container[16] = true;
                            Global.seg_temp_container[16] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(
                                AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                            TiltingPoint.TiltingPointSDK.Instance
                                .TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString());
                        }
                    }
                    break;
                // Count 5 uses slot 17 and the big-spender segment.
                case 5:
                    {
                        if (Global.seg_container[17] == false)
                        {
                            Global.seg_container[17] = true;
                            Global.seg_temp_container[17] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(
                                AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                            TiltingPoint.TiltingPointSDK.Instance
                                .TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString());
                        }
                    }
                    break;
            }
        }

        // The closing steps run on every call, including a null or unmatched SKU.
        thanksGivingEvent.loadingScreen.SetActive(false);
        // Cleared on every call; operationStartTime is left as it is.
        isOperationTimerStart = false;
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        // This refresh runs before the delayed credit; UpdateCoinsAndGoldAfterAnim refreshes the
        // treasury again after adding the amounts half a second later.
        MainMenuState.instance.UpdateTreasury();
        // Clears the stored SKU so a later call with a null sku cannot credit the same pack again.
        tapItemSKU = System.String.Empty;
        // Records the current server time from SessionHandler, as a string, as the last purchase
        // time.
        TopicsAndProperties.PropertiesManager.GetInstance().SetLastPurchaseTime(SessionHandler.instance.currentTimeFromServer.ToString());
    }

    // Each SKU is the name of the PackRequested value it buys.
    public const string SKU_coinpack1 = "coinpack1";
    public const string SKU_coinpack2 = "coinpack2";
    public const string SKU_coinpack3 = "coinpack3";
    public const string SKU_coinpack4 = "coinpack4";
    public const string SKU_coinpack5 = "coinpack5";
    public const string SKU_coinpack6 = "coinpack6";
    public const string SKU_gempack1 = "gempack1";
    public const string SKU_gempack2 = "gempack2";
    public const string SKU_gempack3 = "gempack3";
    public const string SKU_gempack4 = "gempack4";
    public const string SKU_gempack5 = "gempack5";
    public const string SKU_gempack6 = "gempack6";
    /// <summary>
    /// The constant name and its value differ here: SKU_combo_pack holds "combopack1".
    /// </summary>
    public const string SKU_combo_pack = "combopack1";
    public const string SKU_starter_coin_pack = "starter_coin_pack";
    public const string SKU_starter_gem_pack = "starter_gem_pack";
    public const string SKU_starter_coin_pack1 = "starter_coin_pack1";
    public const string SKU_starter_gem_pack1 = "starter_gem_pack1";
    public const string SKU_offer_coin_pack1 = "offer_coin_pack1";
    public const string SKU_offer_coin_pack2 = "offer_coin_pack2";
    public const string SKU_offer_gem_pack1 = "offer_gem_pack1";
    public const string SKU_offer_gem_pack2 = "offer_gem_pack2";
    /// <summary>
    /// The Christmas SKUs spell "coinpack" and "gempack" in lowercase, the Chinese ones "coinPack"
    /// and "gemPack"; the switch compares exact, case-sensitive strings, so the spelling must match
    /// the store's product IDs.
    /// </summary>
    public const string ChristmasOffer_SKU_coinpack2 = "christmasOffer_coinpack2";
    public const string ChristmasOffer_SKU_coinpack3 = "christmasOffer_coinpack3";
    public const string ChristmasOffer_SKU_coinpack4 = "christmasOffer_coinpack4";
    public const string ChristmasOffer_SKU_coinpack5 = "christmasOffer_coinpack5";
    public const string ChristmasOffer_SKU_gempack2 = "christmasOffer_gempack2";
    public const string ChristmasOffer_SKU_gempack3 = "christmasOffer_gempack3";
    public const string ChristmasOffer_SKU_gempack4 = "christmasOffer_gempack4";
    public const string ChristmasOffer_SKU_gempack5 = "christmasOffer_gempack5";
    public const string ChineseOffer_SKU_coinpack2 = "chineseOffer_coinPack2";
    public const string ChineseOffer_SKU_coinpack3 = "chineseOffer_coinPack3";
    public const string ChineseOffer_SKU_coinpack4 = "chineseOffer_coinPack4";
    public const string ChineseOffer_SKU_coinpack5 = "chineseOffer_coinPack5";
    public const string ChineseOffer_SKU_coinpack6 = "chineseOffer_coinPack6";
    public const string ChineseOffer_SKU_gempack2 = "chineseOffer_gemPack2";
    public const string ChineseOffer_SKU_gempack3 = "chineseOffer_gemPack3";
    public const string ChineseOffer_SKU_gempack4 = "chineseOffer_gemPack4";
    public const string ChineseOffer_SKU_gempack5 = "chineseOffer_gemPack5";
    public const string ChineseOffer_SKU_gempack6 = "chineseOffer_gemPack6";
    public const string Easter_SKU_combo_pack = "easterOffer_comboPack";

    /// <summary>
    /// One pack's payout, filled in through the Inspector. Both fields are credited whatever the
    /// isCoins and isGems flags of the animation, so a coin pack with gems set still pays gems.
    /// </summary>
    [Serializable]
    public class PackValue
    {
        /// <summary>
        /// Plain ints; the event bonus multiplies them by offerPercent, so very large values can
        /// overflow int.
        /// </summary>
        public int coins;
        public int gems;
    }

    /// <summary>
    /// Supplies the loading overlay, the two event trigger checks and the menu-HUD offer object
    /// read at the top of the purchase handler.
    /// </summary>
    public ThanksGivingEvent thanksGivingEvent;
    /// <summary>
    /// coinStartPos is indexed 0 to 6 by the cases above, so it needs at least seven entries.
    /// </summary>
    public IAPMenuUIElements iAPMenuUIElements;
    /// <summary>
    /// Coins fly to coinTargetPos and gems to goldTargetPos.
    /// </summary>
    public Transform coinTargetPos;
    public Transform goldTargetPos;
    /// <summary>
    /// Indexed by pack position: 0 to 4 for packs 1 to 5, 5 for the combo packs (coin array only),
    /// 6 for pack 6, 7 for the second starter packs, 8 and 9 for the two offer packs.
    /// </summary>
    public PackValue[] purchaseValueForCoinPack;
    public PackValue[] purchaseValueForGemPack;
    /// <summary>
    /// A whole percentage added on top of an event pack's base entry; integer division drops any
    /// fraction.
    /// </summary>
    public int offerPercent;
    /// <summary>
    /// Opened by each matched pack case and closed by the first credit, so a second credit before
    /// another purchase returns at once.
    /// </summary>
    public bool isInApp;
    /// <summary>
    /// Cleared at the end of every call to purchaseSucceededEvent.
    /// </summary>
    public bool isOperationTimerStart;
    public DateTime operationStartTime;
    /// <summary>
    /// Captured by CoinLerpAnim and passed to the credit, where it is used only in the log line.
    /// </summary>
    public PackRequested packRequested;
    public OfferStackElement purchasedElement;

    /// <summary>
    /// Being static, it keeps its value across instances and scene loads; it is set from the sku
    /// argument and cleared to String.Empty after each call.
    /// </summary>
    public static string tapItemSKU;
    public static string productSKU;
    public static string product_id;
    /// <summary>
    /// purchasedSKU, purchaseToken, payLoad and transaction_id are only read in this code, as the
    /// verification inputs and the OrderID entry.
    /// </summary>
    public static string purchasedSKU;
    public static string purchaseToken;
    public static string payLoad;
    public static string transaction_id;
    public static string offerName;
    public static string usdPrice;
    public static string skuContent;
    public static long coinsForSwrve;
    public static long gemsForSwrve;
    public static int operationTimeOutValue;

    private static InAppPurchaseScript _instance;

    /// <summary>
    /// Lazily finds the first active InAppPurchaseScript in the loaded scenes and caches it.
    /// Unity's overloaded == treats a destroyed object as null, so after the cached one is
    /// destroyed the next access searches again; it returns null if none exists.
    /// </summary>
    public static InAppPurchaseScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InAppPurchaseScript>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Stored in PlayerPrefs as the enum's int under "typeOfPayer", so it persists between
    /// sessions; when the key is missing the getter returns NonPayer.
    /// </summary>
    public static TypeOfPayer typeOfPayer
    {
        get { return (TypeOfPayer)PlayerPrefs.GetInt("typeOfPayer", (int)TypeOfPayer.NonPayer); }
        set { PlayerPrefs.SetInt("typeOfPayer", (int)value); }
    }

    /// <summary>
    /// Persisted count under "OfferBuyCount", read back as 0 when the key is absent.
    /// </summary>
    public static int OfferBuyCount
    {
        get { return PlayerPrefs.GetInt("OfferBuyCount", 0); }
        set { PlayerPrefs.SetInt("OfferBuyCount", value); }
    }

    /// <summary>
    /// Recomputes the payer type from noOfPurchasesDone: any count above zero gives Payer, zero or
    /// less NonPayer. Unlike the credit path, which only ever sets Payer, this can set it back to
    /// NonPayer.
    /// </summary>
    public static void SetTypeOfPayer()
    {
        typeOfPayer = Global.noOfPurchasesDone > 0 ? TypeOfPayer.Payer : TypeOfPayer.NonPayer;
    }

    /// <summary>
    /// Copies productSKU into Global.skuOfProduct; the purchase handler sets the same field from
    /// tapItemSKU, and only for the starter and offer packs.
    /// </summary>
    public void SetSwrveData()
    {
        Global.skuOfProduct = productSKU;
    }

    // Prices come formatted for the store's locale: only the digits and the last separator count.
    public double CurrencyToDouble(string price)
    {
        string digits = string.Empty;
        // -1 when neither separator occurs; no index then matches it, so the result is a whole
        // number.
        int lastSeparator = Math.Max(price.LastIndexOf('.'), price.LastIndexOf(','));
        for (int i = 0; i < price.Length; i++)
        {
            if (char.IsDigit(price[i]))
            {
                // Digits are kept in order regardless of position, so currency symbols, spaces and
                // grouping marks simply vanish.
                digits += price[i];
            }
            else if (i == lastSeparator && i < price.Length - 1 && price.Length - 1 - i <= 2)
            {
                // Example: "9,99" has lastSeparator 1 with two characters after it, so a '.' is
                // added and the result is 9.99.
                digits += '.';
            }
        }
        // Parsed with the invariant culture, so '.' is the decimal point whatever the device
        // locale. With no digits the string is empty and Parse throws FormatException; a null
        // price throws at LastIndexOf, before the loop.
        return double.Parse(digits, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Callback handed to Adjust verification; it only logs the state and message, so the outcome
    /// does not affect any credit.
    /// </summary>
    public void VerificationInfoDelegate(ADJPVerificationInfo verificationInfo)
    {
        Debug.Log("Purchase verification: " + verificationInfo.VerificationState + " " + verificationInfo.Message);
    }

    // The purchase is credited once the coins have flown from the pack to the HUD.
    public void CoinLerpAnim(Vector3 startPos, bool isCoins, bool isGems)
    {
        // The two checks are independent, so true and true spawns both batches from the same start
        // position.
        if (isCoins)
        {
            GenerateCollectableCoins.instance.GenerateCoins(10, startPos, coinTargetPos.position);
        }
        if (isGems)
        {
            GenerateCollectableCoins.instance.GenerateGolds(10, startPos, goldTargetPos.position);
        }
        // Each call starts its own coroutine; the first to finish while isInApp is true does the
        // crediting.
        StartCoroutine(CreditAfterAnim(packRequested));
    }

    private System.Collections.IEnumerator CreditAfterAnim(PackRequested pack)
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the credit lands half a second later
        // even while the time scale is zero. If this GameObject is deactivated or destroyed first,
        // Unity stops the coroutine and the credit never runs.
        yield return new WaitForSecondsRealtime(0.5f);
        UpdateCoinsAndGoldAfterAnim(pack);
    }

    /// <summary>
    /// Credits Global.gcSourcedDouble and pcSourcedDouble as they are at credit time, not at
    /// purchase time, each truncated to int. Example: 1200.0 coins and 50.0 gems add 1200 to
    /// GameManager.TC and to the coins-earned total, and 50 to GameManager.TG and to the
    /// gems-earned total.
    /// </summary>
    public void UpdateCoinsAndGoldAfterAnim(PackRequested pack)
    {
        if (!isInApp)
        {
            return;
        }
        // Closing the guard before adding means a second coroutine from the same purchase finds
        // isInApp false and returns, so each purchase is credited once.
        isInApp = false;
        // When set by purchaseSucceededEvent these doubles come from int sums, so the cast back to
        // int is exact.
        GameManager.TC += (int)Global.gcSourcedDouble;
        GameManager.TG += (int)Global.pcSourcedDouble;
        Global.totalCoinsEarnedThroughoutTheGame += (int)Global.gcSourcedDouble;
        Global.totalGemsEarnedThroughoutTheGame += (int)Global.pcSourcedDouble;
        // Marks the player as a payer in PlayerPrefs on every credit.
        typeOfPayer = TypeOfPayer.Payer;
        Debug.Log("Credited " + pack + ": " + Global.gcSourcedDouble + " coins, " + Global.pcSourcedDouble + " gems");
        // Refreshes the treasury display after the totals change.
        MainMenuState.instance.UpdateTreasury();
    }
}
