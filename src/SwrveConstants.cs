/*
 * Groups string constants for A/B tests into nested classes. Id holds GUID identifiers,
 * ResourceAttribute holds attribute keys and EventName holds event names. Most tests use the same
 * member name in Id and ResourceAttribute, so one name finds both values. There are no methods or
 * state. Because the values are const, the compiler copies them into the code that uses them, so
 * changing a value means rebuilding every assembly that references it.
 */
using System;
#pragma warning disable 1591
public class SwrveConstants
{

    public class AbTest
    {
        public class Id
        {
            /// <summary>
            /// MainEventResource is the only Id entry with no ResourceAttribute member of the same
            /// name.
            /// </summary>
            public const string MainEventResource = "b215c40f-1d8c-4754-819a-258d53381018";
            public const string PartyBusCapMaster = "660b1ab9-bd3f-4a9a-8b2b-8467d86cf45a";
            public const string PartyBusCapNumbers = "a94eb0f0-2388-4746-bdf8-e065500131ae";
            public const string CityPlayButton = "7e473703-fcf8-4625-aa30-da8f98a2c441";
            public const string RamenStreet = "c817f61a-bf67-485e-a3ba-92cf31adb1e4";
            public const string DemoLevel = "a54461e4-1b20-4956-9bd9-874e900b861f";
            public const string IapTesting = "4b05437c-8aea-4941-b8b5-d437a2f410c4";
            public const string LevelCompleteAd = "28ceca6e-ddea-4451-8515-d98ac12c0aa3";
            public const string DailyQuestOnOff = "51d9f6a8-3820-4b2c-a8cc-0ce2cd646392";
            public const string DailyQuestRewardValues = "b72aa064-450b-4566-a3da-7c05c0493751";
            public const string CMS_Store = "1139c171-595a-485e-aad5-f97938dd74b8";
            public const string StarterPackMaster = "e264e0aa-b5fc-4a42-92c5-f5c883045703";
            public const string StarterPackSkuSet = "33ae9ef5-d8bc-4f95-b574-92e7f4567469";
            public const string TacoStreet = "ef78def2-23a8-4c04-813a-a832b0ace67c";

            //Add new event ID, format: EventName = "Guid of event ID"
        }

        public class ResourceAttribute
        {
            public const string PartyBusCapMaster = "party_bus_cap_master";
            public const string PartyBusCapNumbers = "party_bus_cap_numbers";
            public const string CityPlayButton = "ui_play_button";
            public const string RamenStreet = "ramen_street";
            public const string DemoLevel = "demo_level";
            public const string IapTesting = "iap_type";
            public const string LevelCompleteAd = "level_complete_ad_booster";
            public const string DailyQuestOnOff = "DailyQuestVariant";
            public const string DailyQuestRewardValues = "daily_quest_numbers";
            public const string CMS_Store = "cms_store";
            public const string StarterPackMaster = "starter_pack_type";
            public const string StarterPackSkuSet = "starter_pack_sku_sets";
            public const string TacoStreet = "taco_street";

            /// <summary>
            /// EventKey and Variant belong to no single test, unlike the per-test keys above.
            /// </summary>
            public const string EventKey = "Event_Key";
            public const string Variant = "Variant";

            //Add new ResourceKey, format: EventName = "RESOURCE_ATTRIBUTE"
        }

        /// <summary>
        /// Only the two party bus tests have event names here.
        /// </summary>
        public class EventName
        {
            public const string PartyBusCap = "PartyBusCapABTest";
            public const string PartyBusCapValues = "PartyBusCapValuesABTest";

            //Add new Event Name, format: EventName = "SpecialEventNameInDashboard"
        }

    }
}
#pragma warning restore 1591
