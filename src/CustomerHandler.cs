/*
 * Builds the customer list for a level from LevelData and sets the level's score and tip goals.
 * StartLevel calls LoadLevel and then copies each customer's order size into a static array.
 * LoadLevel runs in a fixed order: it resets the per-level Global counters, parses one
 * CustomerDetail per LevelData row into two parallel lists, and marks a random share of those
 * customers as wanting the current city's special item. It then adds the bonuses from the city's
 * interior upgrades, appends any extra customers those upgrades grant, and writes the two star
 * targets and the total tip payable. One handler is reached through the static instance property,
 * and Awake also sets a per-city default child count.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;


public partial class CustomerHandler : MonoBehaviour
{
    //  Make a static intance to get it from another script directly -- GM.instance 
    private static CustomerHandler _instance;
    /// <summary>
    /// The level's working customer list, rebuilt from scratch by every LoadLevel. The position of
    /// an entry is its row in LevelData.level, and extra customers are appended after the last row.
    /// Only entries in this list get the special-item flags.
    /// </summary>
    public List<CustomerDetail> customerDetails;
    /// <summary>
    /// Built in step with customerDetails from the same constructor values, and given the same wait
    /// and tip-time bonuses and the same extra customers. The special-item selection never writes
    /// to this list, so its entries keep the values they were built with.
    /// </summary>
    public List<CustomerDetail> customerDetailsForTotal;
    public Transform[] Customers;
    public GameObject[] item;
    /// <summary>
    /// Holds one order size per customer, filled by StartLevel after LoadLevel has run. Because the
    /// field is static, every CustomerHandler shares the same array.
    /// </summary>
    private static int[] customerItemOrderNumber;
    public float time;
 
    List<CustomerDetail> cDetails = new List<CustomerDetail>();

    public List<SpecialItemDetail> customerOrderedSpecialItem = new List<SpecialItemDetail>();
    /// <summary>
    /// Scratch list of customer indices already picked for a special item during one LoadLevel
    /// pass. Each switch case clears it when it finishes, so the next level starts with it empty. A
    /// case whose unlock flag is zero never touches it.
    /// </summary>
    List<int> customerDemandingSpecialItem = new List<int>();

    float[] offsetY = new float[] { 0.764f, -0.025f, -0.775f };

    float[] offsetX_TexMex = new float[3] { -1.657501f, -1.605001f, -1.65f };
    float[] offsetY_TexMex = new float[3] { 1.344f, 0.58f, -0.1949999f };
    float[] offsetY_Bakery = new float[] { 0.810f, -0.010f, -0.83f };
    float[] offsetY_Sandwich = new float[] { 0.764f, -0.05f, -0.900f };

    float[] offsetY_Breakfast = new float[] { 1.5f, 0.74f, -0.0349999f };
    float[] offsetX_Breakfast = new float[3] { -1.657501f, -1.605001f, -1.65f };
    float[] offsetYWaffle = new float[] { 0.82f, -0.025f, -0.82f };
    float[] offsetYIcecream = new float[] { 0.69f, -0.2f, -0.103f };

    float[] offsetYBubbleTea = new float[] { 0.69f, -0.2f, -0.103f };

    float[] offsetX_SpaceStreet = new float[3] { -1.618f, -1.605001f, -1.65f };
    float[] offsetY_SpaceStreet = new float[3] { 1.344f, 0.58f, -0.1949999f };

    float[] offsetX_TacoStreet = new float[3] { -1.618f, -1.605001f, -1.65f };
    float[] offsetY_TacoStreet = new float[3] { 1.56f, 0.7f, -0.169f };

    /// <summary>
    /// Returns the cached handler. If none is cached yet, it searches the scene with
    /// FindObjectOfType and stores the result. If no CustomerHandler exists in the scene, the
    /// search finds nothing and the getter returns null.
    /// </summary>
    public static CustomerHandler instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CustomerHandler>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Claims the static slot only when it is empty, so a second handler waking later does not
    /// replace the first. Every handler still sets its own customerDefaultChildCount.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // Cities 3, 4, 6, 9, 10, 11, 15 and 16 get 8 and every other city gets 7. The value is
        // read from Global.cityID at Awake time, so the city has to be chosen before this object
        // wakes.
        if (Global.cityID == 6 || Global.cityID == 4 || Global.cityID == 3 || Global.cityID == 9
            || Global.cityID == 10 || Global.cityID == 11 || Global.cityID == 15 || Global.cityID == 16)
            customerDefaultChildCount = 8;
        else
            customerDefaultChildCount = 7;
    }

    /// <summary>
    /// Loads the level and then records how many items each customer orders. The order matters: the
    /// array is sized after LoadLevel has appended any extra customers.
    /// </summary>
    public void StartLevel()
    {
        LoadLevel();

        // Sized from the finished list, extra customers included. For example, 10 LevelData rows
        // plus 2 upgrade customers give an array of 12.
        customerItemOrderNumber = new int[customerDetails.Count];

        // Copies each customer's NumberOfItemOrdered into the matching slot, so index i here lines
        // up with customerDetails[i].
        for (int iii = 0; iii < customerItemOrderNumber.Length; iii++)
        {
            customerItemOrderNumber[iii] = customerDetails[iii].NumberOfItemOrdered;
        }
    }

    public float startTime;

    /// <summary>
    /// Stores the time at which this component first started. StartLevel does not update it, so
    /// later levels keep the same value unless other code changes it.
    /// </summary>
    private void Start()
    {
        startTime = Time.time;
    }

    /// <summary>
    /// Runs the whole level setup in one pass. Special items are handed out before the upgrade
    /// loop, so only customers from LevelData rows can be picked; extra customers are appended
    /// after the switch. Wait-time bonuses are applied before the extra customers are made, and
    /// each extra customer copies the already-raised wait time of customer 0.
    /// </summary>
    void LoadLevel()
    {
        int abccc = 0;
        
        // Zeroes the per-level counters so tallies from the previous level do not carry over. Some
        // of them, such as the cheesecake and chocolate truffle order counts, are incremented
        // again by the special-item switch below.
        Global.noOfGarlicBreadOrderedInALevel = 0;
        Global.noOfPastaOrderedInALevel = 0;
        Global.noOfCheeseCakeOrderedInALevel = 0;
        Global.noOfCheeseCakeServedInALevel = 0;

        Global.noOfChocolateTruffleOrderedInALevel = 0;
        Global.noOfChocolateTruffleServedInALevel = 0;

        Global.noOfCustomersGaveTipInALevel = 0;
        Global.isCustomerWentSad = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet = false;

        Global.noOfKidServedInALevel = 0;

        Global.noOfKidServedInSandwichStreetALevel = 0;

        Global.customersComingOrederInAsianStreat = 0;

        Global.noOfWomenServedInALevelBreakFast = 0;
        Global.totalTipPayableInALevel = 0;

        
        Global.NoOfCustomersServedIn7SecondsAlpine = 0;
        
        // Cleared here, and cleared again just before the upgrade loop sums the tip bonuses of the
        // city's interior upgrades into it.
        UpgradeManager.extraTipAmount = 0;
        customerDetails = new List<CustomerDetail>();
        customerDetailsForTotal = new List<CustomerDetail>();

        // Set again at the end of LoadLevel, once extra customers have been added.
        Global.totalNoOfCustomers = 0;

        customerDetails.Clear();
        customerDetailsForTotal.Clear();

        // Lower bound for the random customer pick in case 1 only. When the pizza first-order
        // onboarding is not yet done, it is 1, which keeps customer 0 out of the special-item
        // draw. No other case reads it.
        int arrayIndex = 0;
        if (Global.isPizzaFirstOrderOnBoardingDone)
        {
            arrayIndex = 0;
        }
        else
        {
            arrayIndex = 1;
        }
        // Reads LevelData.maxCustomer rows from LevelData.level. In each row, column 0 is the
        // customer ID, column 1 the item count, column 2 the waiting time, column 3 the spawn time
        // and column 4 a list of item IDs separated by '|'. int.Parse throws a FormatException on
        // any non-numeric cell, which stops the load at that point.
        for (int ijk = 0; ijk < LevelData.maxCustomer; ++ijk)
        {
            int customerID = int.Parse(LevelData.level[ijk, 0]);
            int numberOfItemOrdered = int.Parse(LevelData.level[ijk, 1]);
            int customerWaitingTime = int.Parse(LevelData.level[ijk, 2]);
            int customerSpawnTime = int.Parse(LevelData.level[ijk, 3]);

            // Sized from column 1, so column 4 must list no more item IDs than that count or the
            // assignment below goes out of range.
            int[] ItemID = new int[numberOfItemOrdered];

            string itemStr = LevelData.level[ijk, 4];
            // Splits the list on '|' and trims each part before parsing, so a cell such as "12 |
            // 7" gives item IDs 12 and 7.
            string[] items = itemStr.Split('|');
            for (int jj = 0; jj < items.Length; jj++)
            {
                string st = items[jj].Trim();
                ItemID[jj] = int.Parse(st);
            }

            
            // Adds the same values to both lists. Both constructor calls receive the same ItemID
            // array object, since arrays are passed by reference.
            customerDetails.Add(new CustomerDetail(customerID, numberOfItemOrdered, customerWaitingTime, customerSpawnTime, ItemID,
                false, false, false, false, 0, 0, false, 0, 0, false, false, 0, false));

            customerDetailsForTotal.Add(new CustomerDetail(customerID, numberOfItemOrdered, customerWaitingTime, customerSpawnTime, ItemID,
                false, false, false, false, 0, 0, false, 0, 0, false, false, 0, false));
        }

        // Demand For Special Item
        switch (Global.cityID)
        {
            // Runs only when at least one of the two special items is unlocked. Customers are
            // drawn from index 0 whatever the onboarding state.
            case 0:
                if ((Global.IsSpecialItem_1_Unlocked != 0 || Global.IsSpecialItem_2_Unlocked != 0) )
                {
                int totalCustomer = customerDetails.Count;
                // Percent Month wise
                int randNum = Random.Range(0, 2);
                // A coin flip picks 25 or 35 percent. Unity's integer Random.Range excludes its
                // upper bound, so Random.Range(0, 2) returns only 0 or 1.
                int customerDemandingOldPercent = 0;

                // Percent First then Next month
                if (randNum == 0)
                    customerDemandingOldPercent = 25;
                else
                    customerDemandingOldPercent = 35;

                // Customer Demanding Special Pizza in a level wise
                int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                // The number of special customers is total × percent / 100 with integer division.
                // For example, 10 customers give 2 at 25 percent and 3 at 35 percent (350 / 100),
                // while 3 customers at 25 percent give 0, so nobody is picked.
                for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                {
                    // Random GUest Number by Id 
                    int randomNumber = Random.Range(0, totalCustomer);

                    // Both branches add the pick the same way. The first pick cannot be a repeat,
                    // so it skips the Contains check.
                    if (customerDemandingSpecialItem.Count > 0)
                    {
                        // A new index is recorded so that later draws can spot repeats, and that
                        // customer is then marked as ordering a special item.
                        if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                        {
                            customerDemandingSpecialItem.Add(randomNumber);

                            customerDetails[randomNumber].IsOrderedSpecialItem = true;

                            // With both items unlocked, a second coin flip gives the customer ID
                            // 10 or ID 11.
                            if (Global.IsSpecialItem_1_Unlocked != 0 && Global.IsSpecialItem_2_Unlocked != 0)
                            {
                                int randomNumberForSpecialItem = Random.Range(0, 2);

                                if (randomNumberForSpecialItem == 0)
                                {
                                        abccc += 10;
                                    customerDetails[randomNumber].SpecialItemID = 10;
                                }
                                else
                                {
                                    // Only customers given ID 11 add to this order counter; ID 10
                                    // customers do not touch it.
                                    Global.noOfCheeseCakeOrderedInALevel++;
                                        abccc += 10;
                                        customerDetails[randomNumber].SpecialItemID = 11;
                                    }
                            }
                            else
                            {
                                // This branch is reached only when exactly one item is unlocked,
                                // since the case needs at least one and the branch above takes the
                                // case of both. So exactly one of the two checks below sets the
                                // ID.
                                if (Global.IsSpecialItem_1_Unlocked != 0)
                                {

                                        abccc += 10;
                                    customerDetails[randomNumber].SpecialItemID = 10;
                                }

                                if (Global.IsSpecialItem_2_Unlocked != 0)
                                {
                                    Global.noOfCheeseCakeOrderedInALevel++;
                                        abccc += 10;
                                    customerDetails[randomNumber].SpecialItemID = 11;

                                    }
                            }
                        }
                        else
                        {
                            // A repeated index undoes this step's count and draws again, so the
                            // loop ends only after that many distinct customers have been picked
                            // from the range.
                            --i;
                            continue;
                        }
                    }
                    else // this is first number of list so add anyway
                    {
                        customerDemandingSpecialItem.Add(randomNumber);

                        customerDetails[randomNumber].IsOrderedSpecialItem = true;

                        // Same choice as the branch above: with both items unlocked, a coin flip
                        // between 10 and 11; otherwise the single unlocked item.
                        if (Global.IsSpecialItem_1_Unlocked != 0 && Global.IsSpecialItem_2_Unlocked != 0)
                        {
                            int randomNumberForSpecialItem = Random.Range(0, 2);

                            if (randomNumberForSpecialItem == 0)
                            {
                                    abccc += 10;
                                customerDetails[randomNumber].SpecialItemID = 10;
                            }
                            else
                            {
                                    // The counter rises here too when the first pick gets ID 11,
                                    // so it always equals the number of customers given that item.
                                    Global.noOfCheeseCakeOrderedInALevel++;
                                    abccc += 10;
                                    customerDetails[randomNumber].SpecialItemID = 11;
                                }
                        }
                        else
                        {
                            if (Global.IsSpecialItem_1_Unlocked != 0)
                            {
                                    abccc += 10;
                                customerDetails[randomNumber].SpecialItemID = 10;
                            }

                            if (Global.IsSpecialItem_2_Unlocked != 0)
                            {
                                    Global.noOfCheeseCakeOrderedInALevel++;
                                    abccc += 10;
                                    customerDetails[randomNumber].SpecialItemID = 11;
                                }
                        }
                    }
                }

                // Empties the pick list so the next LoadLevel can test for repeats from scratch.
                customerDemandingSpecialItem.Clear();
                }
                break;
              case 1:
                // Same percent draw as case 0, but only when ChocolateTruffleUnlocked is set.
                // Every picked customer gets special item ID 25.
                if ((Global.ChocolateTruffleUnlocked != 0) )
                {
                int totalCustomer = customerDetails.Count;
                // Percent Month wise
                int randNum = Random.Range(0, 2);
                int customerDemandingOldPercent = 0;

                // Percent First then Next month
                if (randNum == 0)
                    customerDemandingOldPercent = 25;
                else
                    customerDemandingOldPercent = 35;

                // Customer Demanding Special Pizza in a level wise
                int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                // Picks start at arrayIndex. With the pizza onboarding still pending, the picks
                // fall in 1 to totalCustomer − 1, so customer 0 never gets the special item.
                for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                {
                        // Random GUest Number by Id 
                     int randomNumber = Random.Range(arrayIndex, totalCustomer);

                if (customerDemandingSpecialItem.Count > 0)
                {
                    if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                    {
                        customerDemandingSpecialItem.Add(randomNumber);

                        customerDetails[randomNumber].IsOrderedSpecialItem = true;

                        // Counts every customer given ID 25, whether it was the first pick or a
                        // later one.
                        Global.noOfChocolateTruffleOrderedInALevel++;

                     

                            abccc += Products.ChocolateTruffleBasePrice;

                           

                            customerDetails[randomNumber].SpecialItemID = 25;
                        }
                    else
                    {
                        // A repeat is thrown away and the same step is tried again, exactly as in
                        // case 0.
                        --i;
                        continue;
                    }
                }
                else // this is first number of list so add anyway
                {
                    customerDemandingSpecialItem.Add(randomNumber);
                    customerDetails[randomNumber].IsOrderedSpecialItem = true;
                    Global.noOfChocolateTruffleOrderedInALevel++;
                   
                        abccc += Products.ChocolateTruffleBasePrice;
                      
                        customerDetails[randomNumber].SpecialItemID = 25;
                    }
                    }
                // Cleared for the next level, as in every case.
                customerDemandingSpecialItem.Clear();
                }
                break;
                //CHURROS IN APPLE_BEE_CINE
              case 2:
                // Needs ChurrosUnlocked. The percent draw matches the other cases, every pick gets
                // ID 65, and picks come from the full index range starting at 0.
                if ((Global.ChurrosUnlocked != 0) )
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 65; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;
                                        abccc += Products.churrosBasePrice;

                                       
                                        customerDetails[randomNumber].SpecialItemID = 65;
                                }
                                else
                                {
                                    --i;
                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    abccc += Products.churrosBasePrice;

                                   
                                    customerDetails[randomNumber].SpecialItemID = 65;
                                }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                    break;
                    // DONUT IN BORNITUDE
             case 3:
                // Needs DonutUnlocked. Every picked customer gets ID 132.
                if ((Global.DonutUnlocked != 0))
                {
                    int totalCustomer = customerDetails.Count;
                    // Percent Month wise
                    int randNum = Random.Range(0, 2);
                    int customerDemandingOldPercent = 0;

                    // Percent First then Next month
                    if (randNum == 0)
                        customerDemandingOldPercent = 25;
                    else
                        customerDemandingOldPercent = 35;

                    // Customer Demanding Special Pizza in a level wise
                    int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                    // Lowest customer index allowed in the draw. It stays 0 except in the
                    // onboarding case below.
                    int isFirstCustomer = 0;

                    // On level 4, while the glaze onboarding is still pending, the bound becomes
                    // 1, so customer 0 keeps a plain order.
                    if (!Global.IsGlazeUnlockingOnBoardingDone)
                    {
                        if (Global.levelNumber == 4)
                        {
                            isFirstCustomer = 1;
                        }
                }

                    // Draws from isFirstCustomer up to the last customer, keeping only distinct
                    // indices.
                    for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                    {
                        // Random GUest Number by Id 
                        int randomNumber = Random.Range(isFirstCustomer, totalCustomer);

                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            // A new index is recorded, marked and given ID 132; a repeat sends the
                            // loop back for another draw.
                            if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;
                                    abccc += Products.donutBasePrice;


                                    customerDetails[randomNumber].SpecialItemID = 132;
                            }
                            else
                            {
                                --i;

                                continue;
                            }
                        }
                        else // this is first number of list so add anyway
                        {
                            customerDemandingSpecialItem.Add(randomNumber);

                            customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                abccc += Products.donutBasePrice;


                                customerDetails[randomNumber].SpecialItemID = 132;
                            }
                    }

                    // Empties the pick list before the next level.
                    customerDemandingSpecialItem.Clear();
                }
                break;
                //COOKIES IN emilsia..
              case 4:
                // Needs CookiesUnlocked. The draw covers every index from 0, and each pick gets ID
                // 188.
                if ((Global.CookiesUnlocked != 0))
                {
                    int totalCustomer = customerDetails.Count;
                    // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;
                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;
                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                    for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 188; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;
                                        abccc += Products.sandwichCookiesBasePrice;


                                        customerDetails[randomNumber].SpecialItemID = 188;
                                }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    abccc += Products.sandwichCookiesBasePrice;

                                
                                    customerDetails[randomNumber].SpecialItemID = 188;
                                }
                       }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                break;
              case 5:
                // Needs AsianPuddingUnlocked. The draw covers every index from 0, and each pick
                // gets ID 215.
                if ((Global.AsianPuddingUnlocked != 0))
                {
                    int totalCustomer = customerDetails.Count;
                    // Percent Month wise
                    int randNum = Random.Range(0, 2);
                    int customerDemandingOldPercent = 0;

                    // Percent First then Next month
                    if (randNum == 0)
                        customerDemandingOldPercent = 25;
                    else
                        customerDemandingOldPercent = 35;

                    // Customer Demanding Special Pizza in a level wise
                    int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                    for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                    {
                        // Random GUest Number by Id 
                        int randomNumber = Random.Range(0, totalCustomer);

                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            // A new index is recorded, marked and given ID 215; a repeat sends the
                            // loop back for another draw.
                            if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                abccc += Products.asianPuddingBasePrice;

                            
                                customerDetails[randomNumber].SpecialItemID = 215;
                            }
                            else
                            {
                                --i;

                                continue;
                            }
                        }
                        else // this is first number of list so add anyway
                        {
                            customerDemandingSpecialItem.Add(randomNumber);

                            customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                abccc += Products.asianPuddingBasePrice;

                           
                                customerDetails[randomNumber].SpecialItemID = 215;

                        }
                    }
                    // Empties the pick list before the next level.
                    customerDemandingSpecialItem.Clear();
                }
                break;

                case 6:
                // Needs BBQKeyLimePieUnlock. Every pick gets ID 240, and the lowest eligible index
                // depends on which onboarding steps are still pending.
                if ((Global.BBQKeyLimePieUnlock != 0) )//BBQ-
                    
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        // Starts at 0, and the three checks below may raise it. They run in order,
                        // so a later true check overwrites an earlier one.
                        int isFirstCustomer = 0;

                        // On level 1 with the mash potato onboarding pending, customers 0 and 1
                        // are kept out of the draw.
                        if (!Global.isMashPotatoOnBoardingDone && Global.levelNumber == 1)
                        {
                            isFirstCustomer = 2;
                        }

                        // Uses entry 6 of this city's ingredient upgrades. Once the level reaches
                        // that entry's unlockLevel while the mac and cheese onboarding is pending,
                        // the bound becomes 1. On level 1 this replaces a 2 set just above, which
                        // lets customer 1 back into the draw.
                        if (!Global.isMacNCheeseOnBoardingDone && Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].unlockLevel)
                        {
                            isFirstCustomer = 1;
                        }
                        // Same rule for entry 9 and the corn dog onboarding. Because it runs last,
                        // it decides the bound whenever its condition holds.
                        if (!Global.isCornDogOnBoardingDone && Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[9].unlockLevel)
                        {
                            isFirstCustomer = 1;
                        }

                        // Draws from isFirstCustomer up to the last customer, keeping only
                        // distinct indices.
                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(isFirstCustomer, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 240; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                        abccc += 240; // keylime

                                        customerDetails[randomNumber].SpecialItemID = 240; // keylipie

                                    }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    abccc += 240;

                                    customerDetails[randomNumber].SpecialItemID = 240;
                                }
                         }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                    break;
                //breakfast-73
                case 7:
                // Needs BreakfastDanishPastryUnlock. Each pick over the full index range gets ID
                // 271. This case adds nothing to the running abccc total.
                if ((Global.BreakfastDanishPastryUnlock != 0) )//BreackDanish
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 271; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 271;

                                }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                customerDetails[randomNumber].SpecialItemID = 271;
                            }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                break;
                //Sweet Street - 91
                case 8:
                // Needs CupCakeUnlocked. Each pick gets ID 371.
                if ((Global.CupCakeUnlocked != 0) )//CupCake
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        

                        // Lowest eligible index; it stays 0 except in the onboarding case below.
                        int isFirstCustomer = 0;

                          // On level 1, while IsLevel1_IceCreamStreetOnboardinDone is false, the
                          // first two customers are kept out of the draw.
                          if (!Global.IsLevel1_IceCreamStreetOnboardinDone && Global.levelNumber == 1)
                        {
                            isFirstCustomer = 2;
                        }

                        // Draws from isFirstCustomer up to the last customer, keeping only
                        // distinct indices.
                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(isFirstCustomer, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 371; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 371; // icecream
                                    

                                }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 371; // icecream
                                   


                                }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                    break;
                    //COTTON_CANDY_POP- 102
                      case 9:
                // Needs CakePopUnlock. Each pick over the full index range gets ID 475.
                if ((Global.CakePopUnlock != 0) )
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                      

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 475; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 475; // CakePop

                                }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                customerDetails[randomNumber].SpecialItemID = 475; // CakePop

                            }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                    break;
                    // POP UP BUBBLE TET -kawiii
                case 10:
                // Needs BubbleTeaFortuneCookiesUnlock. Each pick over the full index range gets ID
                // 530.
                if ((Global.BubbleTeaFortuneCookiesUnlock != 0)) //kawiii
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 530; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 530;

                                }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                customerDetails[randomNumber].SpecialItemID = 530;

                            }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                    break;
                    //FISH AND CHIPS -Ronchesta
                case 11:
                // Needs FishAndChipsCherryTratUnlock. Each pick over the full index range gets ID
                // 549.
                if ((Global.FishAndChipsCherryTratUnlock != 0))
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 549; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 549;

                                }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                customerDetails[randomNumber].SpecialItemID = 549;

                            }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                break;
                  // ALPINE --doubletap- 137
                case 12:
                // Needs AlpineBlackForestCakeUnlocked. Each pick over the full index range gets ID
                // 592.
                if ((Global.AlpineBlackForestCakeUnlocked != 0))
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                      
                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 592; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    customerDetails[randomNumber].SpecialItemID = 592; // AlpineCake

                            }
                                else
                                {
                                    --i;

                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                customerDetails[randomNumber].SpecialItemID = 592; // AlpineCake

                        }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                    break;

                //TAPAS TRECLESH
                  case 13:
                // Needs IsTapasTresLechesCakeUnlock. Each pick over the full index range gets ID
                // 647.
                if ((Global.IsTapasTresLechesCakeUnlock != 0))//TAPAS CAKE
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 647; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;
                                   

                                    customerDetails[randomNumber].SpecialItemID = 647;

                                }
                                else
                                {
                                    --i;
                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                customerDetails[randomNumber].SpecialItemID = 647;

                            }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                break;

                //CIRCUIT_TRACK ______Tessaract CHURROS  -FEBRUARY
                case 14:
                // Needs TessaractChurrosUnlocked. Each pick over the full index range gets ID 674.
                if ((Global.TessaractChurrosUnlocked != 0))//Tessaract
                {
                        int totalCustomer = customerDetails.Count;
                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(0, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 674; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;
                                        abccc += Products.Space_tessaractChurrosBasePrice;
                                       


                                        customerDetails[randomNumber].SpecialItemID = 674;

                                }
                                else
                                {
                                    --i;
                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    abccc += Products.Space_tessaractChurrosBasePrice;

                                   
                            customerDetails[randomNumber].SpecialItemID = 674;

                        }
                    }

                    // Empties the pick list before the next level.
                    customerDemandingSpecialItem.Clear();
                }
                break;
                    //FOOD_TRUCK
                      case 15:

                // Needs RamenMochiUnlock. Each pick gets ID 699.
                if ((Global.RamenMochiUnlock != 0))
                {
                        int totalCustomer = customerDetails.Count;

                        // Percent Month wise
                        int randNum = Random.Range(0, 2);
                        int customerDemandingOldPercent = 0;

                        // Percent First then Next month
                        if (randNum == 0)
                            customerDemandingOldPercent = 25;
                        else
                            customerDemandingOldPercent = 35;

                        // Customer Demanding Special Pizza in a level wise
                        int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                        // Never changed in this case, so the draw covers every customer from index
                        // 0.
                        int isFirstCustomer = 0;

                        for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                        {
                            // Random GUest Number by Id 
                            int randomNumber = Random.Range(isFirstCustomer, totalCustomer);

                            if (customerDemandingSpecialItem.Count > 0)
                            {
                                // A new index is recorded, marked and given ID 699; a repeat sends
                                // the loop back for another draw.
                                if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                                {
                                    customerDemandingSpecialItem.Add(randomNumber);

                                    customerDetails[randomNumber].IsOrderedSpecialItem = true;
                                        abccc += 699;

                                        
                                        customerDetails[randomNumber].SpecialItemID = 699;

                                }
                                else
                                {
                                    --i;
                                    continue;
                                }
                            }
                            else // this is first number of list so add anyway
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                
                                   
                                abccc += 699;

                                
                                    customerDetails[randomNumber].SpecialItemID = 699;

                                }
                        }

                        // Empties the pick list before the next level.
                        customerDemandingSpecialItem.Clear();
                    }
                break;
                // GARDEN
             case 16:

                // Needs TacoFlanUnlocked. Each pick over the full index range gets ID 728.
                if ((Global.TacoFlanUnlocked != 0))
                {
                    int totalCustomer = customerDetails.Count;

                    // Percent Month wise
                    int randNum = Random.Range(0, 2);
                    int customerDemandingOldPercent = 0;

                    // Percent First then Next month
                    if (randNum == 0)
                        customerDemandingOldPercent = 25;
                    else
                        customerDemandingOldPercent = 35;

                    // Customer Demanding Special Pizza in a level wise
                    int customerDemandingSpecialItemNumber = (totalCustomer * customerDemandingOldPercent) / 100;

                    for (int i = 0; i < customerDemandingSpecialItemNumber; ++i)
                    {
                        // Random GUest Number by Id 
                        int randomNumber = Random.Range(0, totalCustomer);

                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            // A new index is recorded, marked and given ID 728; a repeat sends the
                            // loop back for another draw.
                            if (!customerDemandingSpecialItem.Contains(randomNumber)) // this number not present in the list then add it.
                            {
                                customerDemandingSpecialItem.Add(randomNumber);

                                customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                    abccc += 728;


                                    customerDetails[randomNumber].SpecialItemID = 728;

                            }
                            else
                            {
                                --i;

                                continue;
                            }
                        }
                        else // this is first number of list so add anyway
                        {
                            customerDemandingSpecialItem.Add(randomNumber);

                            customerDetails[randomNumber].IsOrderedSpecialItem = true;

                                abccc += 728;


                                customerDetails[randomNumber].SpecialItemID = 728;

                            }
                    }

                    // Empties the pick list before the next level.
                    customerDemandingSpecialItem.Clear();
                }
                break;
        }

        // Running totals of the bonuses from the current city's interior upgrades, summed in the
        // loop below.
        float customerWaitTime = 0f;
        float customerTipDecreaseTime = 0f;
        int noOfExtraCustomer = 0;
        UpgradeManager.extraTipAmount = 0;

        // For each interior upgrade, reads the value in each bonus table at that upgrade's current
        // upgradeLevel. For example, two upgrades whose current levels give wait bonuses of 5 and
        // 3 add up to a customerWaitTime of 8.
        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
        {
            InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];

            customerWaitTime += interiorUpgrade.customerWaitTime[interiorUpgrade.upgradeLevel];

            UpgradeManager.extraTipAmount += interiorUpgrade.tipValue[interiorUpgrade.upgradeLevel];

            customerTipDecreaseTime += interiorUpgrade.tipTime[interiorUpgrade.upgradeLevel];

            noOfExtraCustomer += interiorUpgrade.extraCustomer[interiorUpgrade.upgradeLevel];
        }

        // Both LevelData values are raised in place: each extra customer adds one to maxCustomer
        // and 7 to levelTimer. For example, 2 extra customers add 2 customers and 14 to the timer.
        LevelData.maxCustomer += noOfExtraCustomer;
        LevelData.levelTimer += 7 * noOfExtraCustomer;

        // Runs after the LevelData values above have been raised, so anything it reads from them
        // already includes the extra customers and extra time.
        GameManager.UpdateTextOnLevelLoad();

        // Only the customers built from LevelData rows exist at this point. The extra customers
        // appended below get their wait time from customer 0 instead of from this loop.
        for (int i = 0; i < customerDetails.Count; i++)
        {
            // The tip-time bonus raises both the waiting time and TipTimeIncreased. For example, a
            // base wait of 30 with a wait bonus of 5 and a tip-time bonus of 3 becomes 38, and
            // TipTimeIncreased rises by 3.
            customerDetails[i].WaitingTime += customerWaitTime + customerTipDecreaseTime;
            customerDetails[i].TipTimeIncreased += customerTipDecreaseTime;

            // Applies the same increases to the parallel list so the two lists keep matching wait
            // times.
            customerDetailsForTotal[i].WaitingTime += customerWaitTime + customerTipDecreaseTime;
            customerDetailsForTotal[i].TipTimeIncreased += customerTipDecreaseTime;
        }

        // Creates one extra customer for each point of noOfExtraCustomer granted by the upgrades.
        // The list must already hold at least one customer, because the code below reads
        // customerDetails[0] and the last entry.
        for (int i = 0; i < noOfExtraCustomer; i++)
        {
            // Read before anything is added, so the count is both the new customer's ID and its
            // index in the list.
            int customerDetailsLength = customerDetails.Count;
            // The range uses the current count, so customers added earlier in this loop can also
            // be copied.
            int randomCustomerDetails = Random.Range(0, customerDetails.Count);

            int noOfItemOrdered = customerDetails[randomCustomerDetails].NumberOfItemOrdered;
            // Copies customer 0's waiting time, which already includes the upgrade bonuses, and
            // truncates it to an int. For example, 38.5 becomes 38.
            int customerWaitingTime = (int)customerDetails[0].WaitingTime;
            // Each extra customer spawns 5 after whoever is currently last, and the new customer
            // becomes the last. A final spawn time of 120 therefore gives extra customers at 125
            // and 130.
            int customerSpawnTime = (int)(customerDetails[customerDetailsLength - 1].SpawnTime + 5);

            int[] ItemID = new int[noOfItemOrdered];

            // Copies the order of the randomly chosen customer item by item into a new array.
            for (int j = 0; j < noOfItemOrdered; j++)
            {
                ItemID[j] = customerDetails[randomCustomerDetails].ItemID[j];
            }

            // The same values go to both lists, so the two lists stay the same length and keep
            // matching indices.
            customerDetails.Add(new CustomerDetail(customerDetailsLength, noOfItemOrdered, customerWaitingTime, customerSpawnTime, ItemID,
                false, false, false, false, 0, 0, false,
                0,0, false,
                false, 0, false));

            customerDetailsForTotal.Add(new CustomerDetail(customerDetailsLength, noOfItemOrdered, customerWaitingTime, customerSpawnTime, ItemID,
                false, false, false, false, 0, 0, false, 0,
                0, false,
                false, 0, false));
        }

        // Counts every customer, extra ones included.
        Global.totalNoOfCustomers = customerDetails.Count;
        int leoBord = 0;
        int levelTarget = 0;

              
        // Each customer adds a fixed 4 to the tip total, so 12 customers give 48.
        for (int i = 0; i < customerDetails.Count; i++)
        {
            int tip = 4;
            leoBord += tip;
        }
        // The demo level uses fixed values: a second-star target of 52 and a first-star target of
        // 28.
        if (ServerDataHandler.OpenDemoLevel)
        {
            levelTarget = 52;
            abccc = 28;
        }
        else
        {
            // Scales LevelData.levelTarget[0] by 100/65 with integer division, and the first star
            // is then 80 percent of that. For example, 100 gives 10000 / 65 = 153, and the first
            // star is 12240 / 100 = 122.
            levelTarget = LevelData.levelTarget[0] * 100 / 65;
            abccc = (levelTarget * 80) / 100;
        }
        
        // City 0 rounds the second-star target down to a multiple of 10, so 153 becomes 150. abccc
        // was already computed from the unrounded value, so in that example the first star stays
        // 122.
        if (Global.cityID == 0)
        {
            int x = levelTarget % 10;
            levelTarget = levelTarget - x;

        }

        //set first star
        LevelData.levelTarget[1] = abccc;
        //set second star
        LevelData.levelTarget[2] = levelTarget;

        // The total built up in leoBord, which counts 4 per customer, is the tip that can be
        // earned this level. The amount received so far starts again from zero.
        Global.totalTipPayableInALevel = leoBord;
        Global.totalTipRecievedInALevel = 0;
      
        

    }

    /// <summary>
    /// Set by Awake to 8 or 7 according to Global.cityID when the handler wakes.
    /// </summary>
    public int customerDefaultChildCount;
}
