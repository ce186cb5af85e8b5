using System;
using System.Collections.Generic;
using System.Reflection;
using Playblazer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Builders of the scenes the code loads: each creates the objects and the game's components that the scene holds.
public static class Scenes
{
	public const string First = "AgreementScene";

	public static void RegisterAll()
	{
		SceneManager.Register("AgreementScene", Closed(AgreementScene));
		SceneManager.Register("Splash", Closed(Splash));
		SceneManager.Register("MainMenu", Closed(() => Menu(-1)));
		// City1..City17: "City" + (cityID + 1), as MenuSystem.StateTransitionInProgress loads them.
		for (int cityID = 0; cityID < KitchenManagers.Length; cityID++)
		{
			int id = cityID;
			SceneManager.Register("City" + (id + 1), Closed(() => Menu(id)));
		}
	}

	// A scene saves its popups and screens closed: once the scene's scripts have their blank objects, each GameObject field
	// named *popup* or *Screen (and the starter pack) starts hidden; the code opens them.
	private static Action Closed(Action build)
	{
		return () =>
		{
			HashSet<MonoBehaviour> before = new HashSet<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
			build();
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (before.Contains(script))
				{
					continue;
				}
				Placeholders.Fill(script);
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					string name = field.Name;
					if (field.FieldType == typeof(GameObject) && (name.IndexOf("popup", StringComparison.OrdinalIgnoreCase) >= 0 || name.EndsWith("Screen") || name == "starterPack"))
					{
						(field.GetValue(script) as GameObject)?.SetActive(false);
					}
				}
			}
		};
	}

	// The kitchen manager of each city, by cityID (InGameState.OnEnter).
	private static readonly Type[] KitchenManagers =
	{
		typeof(KitchenManager), typeof(PizzaKitchenManager), typeof(MaxiconKitchenManager), typeof(BakeryKitchenManager),
		typeof(SandwichKitchenManager), typeof(AsianKitchenManager), typeof(BBQKitchenManager), typeof(BreakfastKitchenManager),
		typeof(WaffleKitchenManager), typeof(IcecreamKitchenManager), typeof(BubbleTeaKitchenManager), typeof(FishAndChipsKitchenManager),
		typeof(AlpineKitchenManager), typeof(TapasKitchenManager), typeof(SpaceStreetKitchenManager), typeof(RamenStreetKitchenManager),
		typeof(TacoKitchenManager)
	};

	// The appliances that each city's kitchen holds besides its manager, by cityID (InGameState.AssignSprites).
	private static readonly Type[] Fryer = { typeof(PotatoWedgesManager), typeof(BeverageManager), typeof(SpecialItem2) };
	private static readonly Type[][] KitchenParts =
	{
		new Type[0], new Type[0], Fryer, Fryer, Fryer, Fryer, new Type[0], Fryer,
		new[] { typeof(BeverageManager), typeof(SpecialItem2), typeof(WaffleMaker) }, new[] { typeof(BeverageManager), typeof(SpecialItem2) },
		new[] { typeof(BobaSteamer), typeof(JuiceMaker), typeof(PretzelOvenMaker), typeof(SpecialItem2) },
		new[] { typeof(BeverageManager), typeof(CrumpetPanmaker), typeof(HandCutChipsFryer), typeof(SpecialItem2) },
		new[] { typeof(SpecialItem2) }, Fryer, Fryer, new[] { typeof(BeverageManager), typeof(SpecialItem2) }, new Type[0]
	};

	// The first scene: the agreement popup, then Splash.
	public static void AgreementScene()
	{
		MainCamera();
		new GameObject("AgreementChecker").AddComponent<AgreementChecker>();
	}

	// The Splash scene: its controller and the managers that live on through every later scene.
	public static void Splash()
	{
		MainCamera();
		GameObject splash = new GameObject("ServerDataHandler");
		// The splash music: the menu loop (blank art) on its source, which ServerDataHandler plays while music is on.
		SoundManagerForSplash sounds = splash.AddComponent<SoundManagerForSplash>();
		sounds.bgMusicSource = Child<AudioSource>(splash, "bgMusicSource");
		sounds.bgMusicSource.clip = new AudioClip { name = "BG_MUSIC_MAIN" };
		ServerDataHandler handler = splash.AddComponent<ServerDataHandler>();
		// The build's version code and name, serialized in the scene in Unity.
		handler.applicationCurrentVersionCode = 1;
		handler.buildVersionNumber = "1.0";
		GameObject session = new GameObject("SessionHandler");
		ServerDataConfigHandler config = session.AddComponent<ServerDataConfigHandler>();
		config.specialOfferBonusObject = OfferStackPrefab("specialOfferBonusObject");
		config.specialOfferComboObject = OfferStackPrefab("specialOfferComboObject");
		config.specialOfferGemObject = OfferStackPrefab("specialOfferGemObject");
		config.specialOfferCoinObject = OfferStackPrefab("specialOfferCoinObject");
		session.AddComponent<RandomGenerator>();
		session.AddComponent<SessionHandler>();
		// Serialized in the scene in Unity; they only name the app to the backend stand-in.
		PBManager pb = new GameObject("PBManager").AddComponent<PBManager>();
		pb.app_id = "local-app";
		pb.secret_key = "local-secret";
		GameObject cloud = new GameObject("GoogleCloudSave");
		cloud.AddComponent<GameData>();
		ConflictPopup(cloud.AddComponent<GoogleCloudSave>());
		Managers(typeof(ServerIAPHandler), typeof(FacebookManager), typeof(AnalyticsManager), typeof(SwrveManager), typeof(AWSAnalytics), typeof(GooglePlayServices));
		// Set by an in-app message while it shows; the back button is ignored then.
		Placeholders.LeaveEmpty(typeof(SwrveManager), "colliderObjectForIAM");
		// The seasonal music player: clip 0 the in-game loop, clip 1 the menu loop.
		Placeholders.SetArrayLength(typeof(ChristmasMusicManager), "christmasSoundClips", 2);
		Managers(typeof(ChristmasMusicManager));
		// The daily quests: the handler reads its config here and the backend's saved quests into the manager; its Start keeps
		// the object (both) through the later scenes.
		GameObject quests = new GameObject("DailyQuestManager");
		quests.AddComponent<DailyQuestManager>();
		quests.AddComponent<DailyQuestServerHandler>();
	}

	// MainMenu (cityID -1) and each city: the menu system with its states on one object, the menu managers, and the city's kitchen.
	public static void Menu(int cityID)
	{
		MainCamera();
		GameObject menu = new GameObject("MenuSystem");
		MenuSystem menuSystem = menu.AddComponent<MenuSystem>();
		menuSystem.states = new List<MenuState>
		{
			menu.AddComponent<MainMenuState>(), menu.AddComponent<CitySelectionState>(), menu.AddComponent<LevelSelection>(),
			menu.AddComponent<InGameState>(), menu.AddComponent<PauseMenuState>(), menu.AddComponent<LevelResultState>(),
			menu.AddComponent<UpgradeMenuState>(), menu.AddComponent<ExteriorUpgradeState>(), menu.AddComponent<AchievementsState>(),
			menu.AddComponent<CareerState>(), menu.AddComponent<SlotMachineState>(), menu.AddComponent<StoreMenuState>()
		};
		SettingsScreen(menu.AddComponent<SettingScript>());
		// The result screen's stars sound with the effects setting.
		GameObject resultScreen = new GameObject("levelResultScreen");
		resultScreen.SetActive(false);
		GameObject star = new GameObject("star");
		star.transform.SetParent(resultScreen.transform);
		star.AddComponent<AudioSource>();
		star.AddComponent<EnableStarSound>();
		menu.GetComponent<LevelResultState>().levelResultScreen = resultScreen;
		CitySelectionState cityMap = menu.GetComponent<CitySelectionState>();
		cityMap.cities = new Cities[Global.totalCitiesImplemented + 1];
		// Each card's name as the scene holds it (CheckCities writes it on the card).
		string[] names = { "Pasta Street", "Pizza Street", "Tex-Mex Street", "Baker Street", "Sandwich Street", "Oriental Street", "BBQ Street", "Breakfast Street",
			"Waffle Street", "Ice Cream Street", "Bubble Tea Street", "Fish and Chips Street", "Bratwurst Street", "Tapas Street", "Space Street", "Ramen Street", "Taco Street" };
		for (int i = 0; i < cityMap.cities.Length; i++)
		{
			// A card's name and "for sale" label sit on its locked or unlocked face; the first city has no locked face.
			GameObject locked = new GameObject("itemLocked" + i);
			GameObject unlocked = new GameObject("itemUnlocked" + i);
			locked.SetActive(i > 0);
			cityMap.cities[i] = new Cities
			{
				name = names[i], itemLocked = locked, itemUnlocked = unlocked, nameText = OnFace(unlocked, "nameText" + i),
				lockedNameText = OnFace(locked, "lockedNameText" + i), forsaleText = OnFace(locked, "forsaleText" + i).gameObject,
				totalLevelsText = OnFace(unlocked, "totalLevelsText" + i), allStarsAchievedText = OnFace(unlocked, "allStarsAchievedText" + i),
				challangeImage = Hidden("challangeImage" + i), challangeModepopup = Hidden("challangeModepopup" + i),
				challangeModepopupProducts = Hidden("challangeModepopupProducts" + i)
			};
			OnFace(cityMap.cities[i].challangeImage, "challengeBadge" + i).text = "Challenge";
		}
		// The map's tutorial prompts, hidden until shown, each named after its step.
		InGameBoardingIDs[] steps = { InGameBoardingIDs.welcomeToFoodTruckStory, InGameBoardingIDs.cityMapScreenMovement, InGameBoardingIDs.tapOnSpaceStreetUnlockBtn, InGameBoardingIDs.takeATripOnCruiseRoyaleMsg };
		GameObject[] prompts = Array.ConvertAll(steps, step => Hidden(step.ToString()));
		Array.ForEach(prompts, prompt => OnFace(prompt, prompt.name + "Text").text = prompt.name);
		// The map's prompts, tags and banners that the scene saves hidden and the code shows.
		cityMap.pressAgainToExit = Hidden("pressAgainToExit");
		OnFace(cityMap.pressAgainToExit, "pressAgainToExitText").text = "Press back again to exit";
		cityMap.forSaleDiscountTag = Hidden("forSaleDiscountTag");
		cityMap.onboardingTapforsale = Hidden("onboardingTapforsale");
		cityMap.foodonboarding = Hidden("foodonboarding");
		cityMap.foodonboardingText = Hidden("foodonboardingText");
		cityMap.ramenComingSoonObject = Hidden("ramenComingSoonObject");
		cityMap.tacoComingSoonObject = Hidden("tacoComingSoonObject");
		cityMap.partyBusBanner = Hidden("partyBusBanner", typeof(AudioSource));
		cityMap.challengeRewardPopup = Hidden("challengeRewardPopup", typeof(Canvas));
		cityMap.stats = new Stat { statScreen = Hidden("statScreen"), levelRewardPopUp = Hidden("levelRewardPopUp") };
		cityMap.cityUnlockInfoObjects = new CityUnlockInfoObjects { cityLockedPopUp = Hidden("cityLockedPopUp") };
		cityMap.cruiseRoyaleInfoPopUp = Hidden("cruiseRoyaleInfoPopUp");
		cityMap.cruiseRoyaleUnlockInfo = OnFace(cityMap.cruiseRoyaleInfoPopUp, "cruiseRoyaleUnlockInfo");
		cityMap.cityNotUnlockedPopUp = Hidden("cityNotUnlockedPopUp");
		cityMap.cityNotImplementedName = OnFace(cityMap.cityNotUnlockedPopUp, "cityNotImplementedName");
		cityMap.cityNotImplementedDesc = OnFace(cityMap.cityNotUnlockedPopUp, "cityNotImplementedDesc");
		// The map's "Continue" shortcut holds its animated button under two levels (CitySelectionState.OnEnter).
		cityMap.navigationButton = new GameObject("navigationButton");
		Transform panel = new GameObject("Panel").transform;
		panel.SetParent(cityMap.navigationButton.transform);
		new GameObject("Buttons").transform.SetParent(panel);
		new GameObject("Continue_Button", typeof(Animator)).transform.SetParent(panel.GetChild(0));
		Placeholders.SetArrayLength(typeof(CitySelectionState), "coloredCitySprites", cityMap.cities.Length);
		Placeholders.SetArrayLength(typeof(CitySelectionState), "navigationButtonItemObjects", cityMap.cities.Length);
		Placeholders.SetArrayLength(typeof(CitySelectionState), "bubbleTeaOnboardingCityMap", 1);
		Placeholders.SetArrayLength(typeof(FbFriendUI), "profilePics", 3);
		Placeholders.SetArrayLength(typeof(FbFriendUI), "name", 3);
		Placeholders.SetArrayLength(typeof(MainMenuState), "coinsTexts", 1);
		Placeholders.SetArrayLength(typeof(MainMenuState), "gemsTexts", 1);
		Placeholders.SetArrayLength(typeof(ScriptLocalize), "languageTabs", Enum.GetValues(typeof(Languages)).Length);
		Placeholders.SetArrayLength(typeof(ScriptLocalize), "languageTabPositions", Enum.GetValues(typeof(Languages)).Length);
		// The level-up screen: a picture per unlock (PlayerExperience indexes them up to 16) and the second picture's first child.
		Placeholders.SetArrayLength(typeof(MainMenuState), "unlockScreenSprite", 17);
		menu.GetComponent<MainMenuState>().unlockScreenImage2 = Holding(typeof(Image), "unlockScreenImage2");
		ConflictPopup(menuSystem);
		Managers(typeof(SoundManager), typeof(FacebookManager), typeof(AnalyticsManager), typeof(SwrveManager), typeof(AdManager),
			typeof(InAppPurchaseScript), typeof(InitPlugins), typeof(GooglePlayServices), typeof(Game),
			typeof(DailyRewardSystem), typeof(PitchSystem), typeof(OnBoarding), typeof(BundleScript), typeof(ChristmasOffer),
			typeof(ChineseNewYearEvent), typeof(SeasonalEventManager), typeof(CoinToGemConverter), typeof(PersistentStarterPackSystem),
			typeof(DailyQuestUIHandler), typeof(MissionSystemManager),
			typeof(ScriptLocalize), typeof(ThanksGivingEvent));
		Object.FindObjectOfType<ChineseNewYearEvent>().chineseBG = Hidden("chineseBG");
		// The daily-quest panel, hidden until opened, with its three quest rows.
		DailyQuestUIHandler quests = Object.FindObjectOfType<DailyQuestUIHandler>();
		quests.questUI = new GameObject("questUI");
		quests.questUI.SetActive(false);
		quests.go_UnClaimedQuestUI = Hidden("go_UnClaimedQuestUI");
		quests.questUIObjects = new GameObject[3];
		for (int i = 0; i < quests.questUIObjects.Length; i++)
		{
			quests.questUIObjects[i] = Child<UIForDailyQuest>(quests.questUI, "quest" + (i + 1)).gameObject;
		}
		// The Capped TV button, in its holder, with its label at Bg/Free Gem.
		GameObject capTV = new GameObject("cappedTVButton");
		capTV.transform.SetParent(new GameObject("cappedTVHolder").transform);
		GameObject capTVBg = new GameObject("Bg");
		capTVBg.transform.SetParent(capTV.transform);
		Label(capTVBg.transform, "Free Gem", "freeGems1");
		// Its cooldown timer sits one level down in the holder, which CheckAdStatus shows and hides through the timer's parent.
		Text capTVTimer = Child<Text>(Child<RectTransform>(capTV.transform.parent.gameObject, "cappedTVTimerBg").gameObject, "cappedTVTimer");
		Object.FindObjectOfType<AdManager>().cappedTVObjects = new CappedTVObjects { adEnabledButtton = capTV, cappedTVTimer = capTVTimer, NextAdAvailablePopup = Hidden("NextAdAvailablePopup") };
		CoinToGemConverter converter = Object.FindObjectOfType<CoinToGemConverter>();
		converter.cityMapTruckObject = Holding(typeof(Image), "cityMapTruckObject");
		Placeholders.SetArrayLength(typeof(CoinToGemConverter), "partyBusWheel", 5);
		PartyBus(converter, menu.GetComponent<SlotMachineState>());
		ExteriorScreen(menu.GetComponent<ExteriorUpgradeState>(), Object.FindObjectOfType<AdManager>());
		Store();
		StarterPack(menu.GetComponent<StoreMenuState>());
		// The free packs (0 the Facebook log-in, 1 a joined friend, 2 the Twitter follow, 3 the page like), set in the scene in Unity.
		StoreMenuState store = menu.GetComponent<StoreMenuState>();
		store.freePackCoinValues = new[] { 500, 250, 250, 250 };
		store.freePackGemValues = new[] { 1, 5, 2, 2 };
		FacebookManager facebook = Object.FindObjectOfType<FacebookManager>();
		facebook.storeMenu = store;
		facebook.settingScript = menu.GetComponent<SettingScript>();
		Object.FindObjectOfType<OnBoarding>().inGameOnBoardingObjs = prompts;
		if (cityID >= 0)
		{
			// The level's clock and customers wake when InGameState starts the level, the kitchen (under gamePlay) when it enters.
			InGameState inGame = menu.GetComponent<InGameState>();
			inGame.gameManager = Inactive(typeof(GameManager));
			inGame.customerHandler = Inactive(typeof(CustomerHandler));
			inGame.gamePlay = new GameObject("gamePlay");
			inGame.gamePlay.SetActive(false);
			Component kitchen = new GameObject(KitchenManagers[cityID].Name).AddComponent(KitchenManagers[cityID]);
			kitchen.transform.SetParent(inGame.gamePlay.transform);
			if (kitchen is TacoKitchenManager taco)
			{
				TacoKitchen(taco);
			}
			// The appliances whose sprites InGameState.AssignSprites swaps from the city's bundle (blank art).
			foreach (Type part in KitchenParts[cityID])
			{
				new GameObject(part.Name, part).transform.SetParent(kitchen.transform);
			}
			// The counter, whose sprite Game.ChangeSprite swaps for the city bundle's sprite of its name in the cities that
			// AssignSprites re-skins; its SpriteBundle holds that name as the editor fills it.
			if (cityID >= 2 && cityID != 6)
			{
				SpriteRenderer counter = Child<SpriteRenderer>(kitchen.gameObject, "counter");
				counter.sprite = new Sprite { name = "counter" };
				counter.gameObject.AddComponent<SpriteBundle>().OnGetSpriteName();
			}
			// One sprite set per upgrade level: AssignSprites reads four of the fryer's and the dispenser's, the special item's all.
			Placeholders.SetArrayLength(typeof(PotatoWedgesManager), "fryerSprite", 4);
			Placeholders.SetArrayLength(typeof(PotatoWedgesManager), "appetizerUpgrade", 4);
			Placeholders.SetArrayLength(typeof(BeverageManager), "colaSprites", 4);
			Placeholders.SetArrayLength(typeof(SpecialItem2.SpecialItem2UpgradeSprites), "specialItem2Upgrade", 3);
			// The goal panel (animated) with the level and target, the HUD with customers and time, the buttons and the ticket.
			inGame.levelGoalDisplay = new GameObject("levelGoalDisplay", typeof(Animator));
			inGame.levelGoalDisplay.SetActive(false);
			inGame.levelNoText = Child<Text>(inGame.levelGoalDisplay, "levelNoText");
			inGame.levelGoalText = Child<Text>(inGame.levelGoalDisplay, "levelGoalText");
			inGame.inGameHUD = Child<RectTransform>(new GameObject("InGameCanvas"), "inGameHUD").gameObject;
			inGame.totalCustomerRemainingLabel = Child<Text>(inGame.inGameHUD, "totalCustomerRemainingLabel");
			inGame.remainingTimeLabel = Child<Text>(inGame.inGameHUD, "remainingTimeLabel");
			inGame.pauseBtn = new GameObject("pauseBtn", typeof(Button));
			inGame.missionButton = Holding(typeof(Button), "missionButton");
			inGame.TicketHUD = Holding(typeof(Image), "TicketHUD");
			// The level's one-second timer, and the special item's refill plus on the HUD, which pulses and glows while it shows.
			new GameObject("GamePlayTimer").AddComponent<GamePlayTimer>();
			inGame.refillSpecialItem2 = Animated("refillSpecialItem2", AnimationType.ScaleAnimation).gameObject;
			inGame.refillSpecialItem2.transform.SetParent(inGame.inGameHUD.transform);
			inGame.refillSpecialItem2.SetActive(false);
			Child<SpriteRenderer>(inGame.refillSpecialItem2, "Glow").gameObject.AddComponent<GlowScript>().speed = 1f;
			Child<Text>(inGame.refillSpecialItem2, "refillPlus").text = "+";
			// The time-booster popup, hidden until the clock runs out.
			BoostUIHandler boost = new GameObject("BoostUIHandler").AddComponent<BoostUIHandler>();
			boost.BoostPopUp = new GameObject("BoostPopUp", typeof(BoostPopupEvent));
			boost.BoostPopUp.SetActive(false);
			boost.BoostOCountTxt = Child<Text>(boost.BoostPopUp, "BoostOCountTxt");
			boost.BoostOBuyButtonTxt = Child<Text>(boost.BoostPopUp, "BoostOBuyButtonTxt");
			boost.boostPriceText = Child<Text>(boost.BoostPopUp, "boostPriceText");
			boost.BoostCCountTxt = Child<Text>(boost.BoostPopUp, "BoostCCountTxt");
			boost.comboPriceText = Child<Text>(boost.BoostPopUp, "comboPriceText");
			// The tutorial prompts are hidden until shown; InGameState.ComputeSize indexes them up to 112.
			OnBoarding onBoarding = Object.FindObjectOfType<OnBoarding>();
			onBoarding.inGameOnBoardingObjs = new GameObject[113];
			for (int i = 0; i < onBoarding.inGameOnBoardingObjs.Length; i++)
			{
				onBoarding.inGameOnBoardingObjs[i] = new GameObject("inGameOnBoardingObjs" + i);
				onBoarding.inGameOnBoardingObjs[i].SetActive(false);
			}
		}
	}

	// The billing wrapper, the flying coin, gem and XP icons (prefabs that carry their MoveCollectable), the store's pack values
	// (set in the scene in Unity) and the mini store, whose panel is its first child.
	private static void Store()
	{
		Managers(typeof(CompleteProject.Purchaser));
		GenerateCollectableCoins collectables = new GameObject("GenerateCollectableCoins").AddComponent<GenerateCollectableCoins>();
		collectables.coinObj = Resources.Load<MoveCollectable>("coinObj").gameObject;
		collectables.coinObjInGame = Resources.Load<MoveCollectable>("coinObjInGame").gameObject;
		collectables.goldObj = Resources.Load<MoveCollectable>("goldObj").gameObject;
		collectables.xpObj = Resources.Load<MoveCollectable>("xpObj").gameObject;
		InAppPurchaseScript iap = Object.FindObjectOfType<InAppPurchaseScript>();
		iap.purchaseValueForCoinPack = Packs(1000, 0, 2500, 0, 5500, 0, 12000, 0, 26000, 0, 5000, 50, 60000, 0, 3000, 0, 6000, 0, 15000, 0);
		iap.purchaseValueForGemPack = Packs(0, 20, 0, 50, 0, 110, 0, 240, 0, 520, 0, 0, 0, 1200, 0, 60, 0, 130, 0, 300);
		Placeholders.SetArrayLength(typeof(IAPMenuUIElements), "coinStartPos", 7);
		Placeholders.SetArrayLength(typeof(IAPMenuUIElements), "offerPackExtraCoinLabel", 2);
		Placeholders.SetArrayLength(typeof(IAPMenuUIElements), "offerPackExtraGemLabel", 2);
		GameObject miniStore = new GameObject("MiniStore");
		GameObject panel = new GameObject("MiniStorePanel");
		panel.transform.SetParent(miniStore.transform);
		panel.SetActive(false);
		// The menu's check that the mini store is closed (MenuSystem.OnApplicationFocus) reads its panel.
		Object.FindObjectOfType<MenuSystem>().miniStoreOuterBG = panel;
		miniStore.AddComponent<Image>().enabled = false;
		MiniStoreScript offers = miniStore.AddComponent<MiniStoreScript>();
		offers.buttonOnePrice = Child<Text>(panel, "buttonOnePrice");
		offers.buttonTwoPrice = Child<Text>(panel, "buttonTwoPrice");
		offers.coinOneText = Child<Text>(panel, "coinOneText");
		offers.coinTwoText = Child<Text>(panel, "coinTwoText");
		offers.gemOneText = Child<Text>(panel, "gemOneText");
		offers.gemTwoText = Child<Text>(panel, "gemTwoText");
	}

	// The starter-pack offer: its popup under its canvas, the floaty button two levels down, and the store screen's grid whose
	// slots (from the second on) take the offer stacks.
	private static void StarterPack(StoreMenuState store)
	{
		PersistentStarterPackSystem offer = Object.FindObjectOfType<PersistentStarterPackSystem>();
		GameObject canvas = new GameObject("StarterPackCanvas");
		offer.starterPack = Child<RectTransform>(canvas, "starterPack").gameObject;
		offer.starterPack.SetActive(false);
		canvas.SetActive(false);
		offer.starterCoinPackValue = Child<Text>(offer.starterPack, "starterCoinPackValue");
		offer.starterGemPackValue = Child<Text>(offer.starterPack, "starterGemPackValue");
		offer.starterComboCoinPackValue = Child<Text>(offer.starterPack, "starterComboCoinPackValue");
		offer.starterComboGemPackValue = Child<Text>(offer.starterPack, "starterComboGemPackValue");
		offer.starterCoinPackPrice = Child<Text>(offer.starterPack, "starterCoinPackPrice");
		offer.starterGemPackPrice = Child<Text>(offer.starterPack, "starterGemPackPrice");
		offer.starterComboPackPrice = Child<Text>(offer.starterPack, "starterComboPackPrice");
		offer.starterPackTimerText = Child<Text>(offer.starterPack, "starterPackTimerText");
		GameObject floaty = new GameObject("StarterPackFloaty");
		offer.persistentStarterPackOfferButton = Child<Button>(Child<RectTransform>(floaty, "holder").gameObject, "persistentStarterPackOfferButton");
		offer.starterPackTimerTextFloatyButton = Child<Text>(offer.persistentStarterPackOfferButton.gameObject, "starterPackTimerTextFloatyButton");
		floaty.SetActive(false);
		store.storeScreen = new GameObject("storeScreen");
		offer.gridSpecialOfferPack = Child<RectTransform>(store.storeScreen, "gridSpecialOfferPack");
		for (int i = 0; i < 4; i++)
		{
			Child<RectTransform>(offer.gridSpecialOfferPack.gameObject, "slot" + i);
		}
	}

	// The party bus page on the slot machine screen: its info button, the NPC (child 1 its callout), the trip timer one level
	// down, the fare and payout texts; the error popup's canvas; the info popup's five level slots, each beside its bus.
	private static void PartyBus(CoinToGemConverter converter, SlotMachineState slotMachine)
	{
		slotMachine.slotMachineScreen = new GameObject("slotMachineScreen");
		converter.infoButton = Child<Button>(slotMachine.slotMachineScreen, "infoButton").gameObject;
		converter.doubDeckerNPCCharacter = Child<RectTransform>(slotMachine.slotMachineScreen, "doubDeckerNPCCharacter").gameObject;
		Child<RectTransform>(converter.doubDeckerNPCCharacter, "npc");
		Child<RectTransform>(converter.doubDeckerNPCCharacter, "callout");
		converter.cooldownTimer = Child<Text>(Child<RectTransform>(slotMachine.slotMachineScreen, "cooldownTimerBg").gameObject, "cooldownTimer");
		converter.coinValue = Child<Text>(slotMachine.slotMachineScreen, "coinValue");
		converter.gemValue = Child<Text>(slotMachine.slotMachineScreen, "gemValue");
		converter.timerText = Child<Text>(slotMachine.slotMachineScreen, "timerText");
		converter.errorPopUp = new GameObject("errorPopUp", typeof(Canvas));
		converter.infoPopUp = new GameObject("infoPopUp");
		converter.busInfoBGImage = new Image[5];
		converter.busLevelTextRef = new Text[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject slot = Child<RectTransform>(converter.infoPopUp, "busLevel" + i).gameObject;
			converter.busInfoBGImage[i] = Child<Image>(slot, "bg");
			converter.busLevelTextRef[i] = Child<Text>(slot, "busLevelText");
			Child<Animator>(slot, "Party_Bus");
		}
	}

	// The exterior upgrade screen: one panel per item of the city (its name, set in the scene in Unity, with level pips, the
	// upgrade button with the coin cost, the install time, the timer with its bar, the maxed-out mark, the hidden gem install
	// button beside the RewardButtonPos anchor), and the speed-up video buttons that AdManager moves onto the selected item.
	private static void ExteriorScreen(ExteriorUpgradeState exterior, AdManager ads)
	{
		exterior.exteriorUpgradeScreen = new GameObject("exteriorUpgradeScreen");
		string[] names = { "Benches", "Tip Jar", "Speakers", "Neon Sign" };
		ExteriorUpgradeItemsUI[] items = new ExteriorUpgradeItemsUI[names.Length];
		for (int i = 0; i < items.Length; i++)
		{
			GameObject panel = Child<RectTransform>(exterior.exteriorUpgradeScreen, "exteriorItem" + i).gameObject;
			items[i] = new ExteriorUpgradeItemsUI { name = names[i], nameText = Child<Text>(panel, "exteriorName" + i) };
			items[i].upgradeLevelIndicator = new GameObject[3];
			for (int level = 0; level < items[i].upgradeLevelIndicator.Length; level++)
			{
				items[i].upgradeLevelIndicator[level] = OnFace(panel, "exteriorLevel" + i + "_" + (level + 1)).gameObject;
				items[i].upgradeLevelIndicator[level].GetComponent<Text>().text = "*";
			}
			items[i].upgradeButtonObj = Child<Button>(panel, "exteriorUpgradeButton" + i).gameObject;
			items[i].coinForUpgrade = Child<Text>(items[i].upgradeButtonObj, "exteriorCoins" + i);
			items[i].installTimer = Child<Text>(panel, "exteriorInstallTime" + i);
			items[i].timerObject = Child<RectTransform>(panel, "exteriorTimer" + i).gameObject;
			items[i].timeProgressBar = Child<Image>(items[i].timerObject, "exteriorTimeBar" + i);
			items[i].upgradeMaxedOut = OnFace(panel, "exteriorMaxedOut" + i).gameObject;
			items[i].upgradeMaxedOut.GetComponent<Text>().text = "Maxed out";
			Child<RectTransform>(panel, "RewardButtonPos");
			items[i].instantInstallButtonObj = Child<Button>(panel, "exteriorInstantInstall" + i).gameObject;
			items[i].instantInstallButtonObj.SetActive(false);
		}
		exterior.exteriorUpgradeDetails = new[] { new ExteriorUpgradeDetails { exteriorUpgradeItems = items } };
		GameObject enabledButton = Child<Button>(exterior.exteriorUpgradeScreen, "adEnabledButtonForExterior").gameObject;
		GameObject disabledButton = Child<Button>(exterior.exteriorUpgradeScreen, "adDisabledButtonForExterior").gameObject;
		ads.exteriorUpgradeSpeedupObjects = new ExteriorUpgradeSpeedupObjects
		{
			adEnabledButtonForExterior = enabledButton, adDisabledButtonForExterior = disabledButton,
			rewardInfoTextForEnableButton = Child<Text>(enabledButton, "rewardInfoTextForEnableButton"),
			rewardInfoTextForDisableButton = Child<Text>(disabledButton, "rewardInfoTextForDisableButton")
		};
		enabledButton.SetActive(false);
		disabledButton.SetActive(false);
	}

	private static GameObject OfferStackPrefab(string name)
	{
		GameObject prefab = Resources.Load<OfferStack>(name).gameObject;
		prefab.AddComponent<RectTransform>();
		return prefab;
	}

	private static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	private static InAppPurchaseScript.PackValue[] Packs(params int[] coinsAndGems)
	{
		InAppPurchaseScript.PackValue[] packs = new InAppPurchaseScript.PackValue[coinsAndGems.Length / 2];
		for (int i = 0; i < packs.Length; i++)
		{
			packs[i] = new InAppPurchaseScript.PackValue { coins = coinsAndGems[2 * i], gems = coinsAndGems[2 * i + 1] };
		}
		return packs;
	}

	// The settings screen in its canvas: localised labels, the Facebook and Google Play labels on their buttons, the popups.
	private static void SettingsScreen(SettingScript settings)
	{
		GameObject canvas = new GameObject("SettingsCanvas");
		settings.settingScreen = new GameObject("settingScreen");
		settings.settingScreen.AddComponent<Animator>();
		Transform screen = settings.settingScreen.transform;
		screen.SetParent(canvas.transform);
		canvas.SetActive(false);
		Label(screen, "title", "settings");
		settings.bundleVersionCodeText = Label(screen, "bundleVersionCodeText", null).GetComponent<Text>();
		settings.bgMusicOn = Label(screen, "bgMusicOn", "musicOn");
		settings.bgMusicOff = Label(screen, "bgMusicOff", "musicOff");
		settings.sfxOn = Label(screen, "sfxOn", "soundOn");
		settings.sfxOff = Label(screen, "sfxOff", "soundOff");
		settings.fbLogIn = Label(Button(screen, "fbButton"), "fbLogIn", "fbLogin");
		settings.fbLogOut = Label(settings.fbLogIn.transform.parent, "fbLogOut", "fbLogout");
		settings.gpsLogIn = Label(Button(screen, "gpsButton"), "gpsLogIn", "gpsLogin");
		settings.gpsLogOut = Label(settings.gpsLogIn.transform.parent, "gpsLogOut", "gpsLogout");
		settings.dropDownButton = Button(screen, "dropDownButton").gameObject;
		settings.resetConfirmScreen = Label(screen, "resetConfirmScreen", "resetGameConfirm");
		settings.deleteProfilePopUp = Label(screen, "deleteProfilePopUp", "deleteProfileConfirm");
		settings.errorPopUpForNoInternet = Label(screen, "errorPopUpForNoInternet", "checkInternetConnection2");
		settings.languageSelectPopup = Label(screen, "languageSelectPopup", "chooseLanguage");
		settings.resetConfirmScreen.SetActive(false);
		settings.deleteProfilePopUp.SetActive(false);
		settings.errorPopUpForNoInternet.SetActive(false);
	}

	// A Text under parent, localised by key when there is one.
	private static GameObject Label(Transform parent, string name, string key)
	{
		GameObject label = new GameObject(name);
		label.transform.SetParent(parent);
		label.AddComponent<Text>();
		if (key != null)
		{
			label.AddComponent<UiLocalize>().key = key;
		}
		return label;
	}

	private static Transform Button(Transform parent, string name)
	{
		GameObject button = new GameObject(name);
		button.transform.SetParent(parent);
		button.AddComponent<Button>();
		button.AddComponent<Image>();
		return button.transform;
	}

	// The cloud-save conflict popup (GoogleCloudSave's on Splash, MenuSystem's in the menus) in its canvas: the phone's and the
	// cloud's card, the "are you sure" popup, four sprites for each card's look, the two radio and the two confirm buttons.
	private static void ConflictPopup(MonoBehaviour owner)
	{
		Type type = owner.GetType();
		GameObject canvas = new GameObject("SyncCanvas");
		canvas.transform.SetParent(owner.transform);
		GameObject popup = new GameObject("resetSyncPopUp");
		popup.transform.SetParent(canvas.transform);
		popup.SetActive(false);
		type.GetField("resetSyncPopUp").SetValue(owner, popup);
		type.GetField("mobileData").SetValue(owner, new ResetData { xp = Child<Text>(popup, "phoneXp"), coins = Child<Text>(popup, "phoneCoins"), gems = Child<Text>(popup, "phoneGems") });
		type.GetField("cloudData").SetValue(owner, new ResetData { xp = Child<Text>(popup, "cloudXp"), coins = Child<Text>(popup, "cloudCoins"), gems = Child<Text>(popup, "cloudGems") });
		GameObject confirm = Child<RectTransform>(popup, "cloudConfirmationPopUp").gameObject;
		confirm.SetActive(false);
		type.GetField("cloudConfirmationPopUp").SetValue(owner, confirm);
		type.GetField("cloudConfirmationPopUpText").SetValue(owner, Child<Text>(confirm, "cloudConfirmationPopUpText"));
		Placeholders.SetArrayLength(type, "cloudPopUpGreyImages", 4);
		Placeholders.SetArrayLength(type, "cloudPopUpBlueImages", 4);
		Placeholders.SetArrayLength(type, "resetSyncRadioButton", 2);
		Placeholders.SetArrayLength(type, "resetSyncConfirmButton", 2);
	}

	private static void Managers(params Type[] types)
	{
		foreach (Type type in types)
		{
			new GameObject(type.Name).AddComponent(type);
		}
	}

	// An object saved hidden, in its own holder (the code shows some through their parent).
	private static GameObject Hidden(string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.SetParent(new GameObject(name + "Parent").transform);
		go.SetActive(false);
		return go;
	}

	private static Text OnFace(GameObject face, string name)
	{
		GameObject text = new GameObject(name, typeof(Text));
		text.transform.SetParent(face.transform);
		return text.GetComponent<Text>();
	}

	// A GameObject whose first child holds a component of that type (the code reaches it through GetChild).
	private static GameObject Holding(Type type, string name)
	{
		GameObject go = new GameObject(name);
		GameObject child = new GameObject(name + "Child");
		child.transform.SetParent(go.transform);
		child.AddComponent(type);
		return go;
	}

	// The taco kitchen: one sprite per upgrade level in each sprite table (named after it), the taco makers (hidden until
	// unlocked) with their fryer, the tortilla station, the plates, the serving slabs, the dustbin, the flan on the counter,
	// the side-dish makers and the dips.
	private static void TacoKitchen(TacoKitchenManager taco)
	{
		foreach (System.Reflection.FieldInfo field in typeof(TacoKitchenManager).GetFields())
		{
			if (field.FieldType == typeof(SpriteDetails[]))
			{
				SpriteDetails[] sprites = new SpriteDetails[4];
				for (int level = 0; level < sprites.Length; level++)
				{
					sprites[level] = new SpriteDetails { spriteName = field.Name + level };
				}
				field.SetValue(taco, sprites);
			}
		}
		taco.appliance_HardShellTacoMaker = new GameObject[4];
		taco.appliance_BowlTacoMaker = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			taco.appliance_HardShellTacoMaker[i] = Child<TacoCooking>(taco.gameObject, "HardShellTacoMaker" + i).gameObject;
			taco.appliance_BowlTacoMaker[i] = Child<TacoCooking>(taco.gameObject, "BowlTacoMaker" + i).gameObject;
			Child<SpriteRenderer>(taco.appliance_HardShellTacoMaker[i], "Taco_Fryer");
			Child<SpriteRenderer>(taco.appliance_BowlTacoMaker[i], "Taco");
			taco.appliance_HardShellTacoMaker[i].SetActive(false);
			taco.appliance_BowlTacoMaker[i].SetActive(false);
		}
		taco.ingredient_PlainTortilla_Chunk = Child<SpriteRenderer>(new GameObject("PlainTortillaStation"), "ingredient_PlainTortilla_Chunk").gameObject;
		taco.ingredient_PlainTortilla_Chunk.transform.parent.SetParent(taco.transform);
		taco.ingredient_Plate_Chunk = Child<SpriteRenderer>(taco.gameObject, "ingredient_Plate_Chunk").gameObject;
		Child<SpriteRenderer>(taco.ingredient_Plate_Chunk, "plate0");
		Child<SpriteRenderer>(taco.ingredient_Plate_Chunk, "plate1");
		taco.slab = new Transform[3];
		for (int i = 0; i < taco.slab.Length; i++)
		{
			taco.slab[i] = Child<SpriteRenderer>(taco.gameObject, "slab" + i).transform;
			Child<SpriteRenderer>(taco.slab[i].gameObject, "item").gameObject.AddComponent<ProductManager>();
		}
		taco.dustbin = Child<BoxCollider>(taco.gameObject, "dustbin").gameObject;
		Child<SpecialItem2>(taco.gameObject, "SpecialItem2");
		// The side-dish makers, one per upgrade level: the chips makers with the chips manager's plates, the Mexican-rice makers
		// under one parent that holds their red and green lights, the rice manager's light holders and bowls, the empanada
		// ovens (child 0 closed, child 1 open).
		taco.appliance_ChipsMaker = Sprites(taco.gameObject, "ChipsMaker", 4);
		taco.chipsManager = Child<PotatoWedgesManager>(taco.gameObject, "chipsManager");
		taco.chipsManager.potatoWedges = Sprites(taco.chipsManager.gameObject, "chips", 4, "plate");
		taco.chips_Appatizer_Plates = Sprites(taco.gameObject, "chips_Appatizer_Plate", 4);
		GameObject riceMakers = new GameObject("MexicanRiceMakers");
		riceMakers.transform.SetParent(taco.transform);
		taco.appliance_MexicanaRiceMaker = Sprites(riceMakers, "MexicanRiceMaker", 4);
		Child<SpriteRenderer>(riceMakers, "RedLight").gameObject.SetActive(false);
		Child<SpriteRenderer>(riceMakers, "GreenLight").gameObject.SetActive(false);
		taco.mexicanRiceManager = Child<PotatoWedgesManager>(taco.gameObject, "mexicanRiceManager");
		taco.mexicanRiceManager.redLightForMexicanRiceOpen = Sprites(taco.mexicanRiceManager.gameObject, "redLightOpen", 4);
		taco.mexicanRiceManager.greenLightForMexicanRiceOpen = Sprites(taco.mexicanRiceManager.gameObject, "greenLightOpen", 4);
		taco.mexicanRiceManager.redLightForMexicanRiceClose = Sprites(taco.mexicanRiceManager.gameObject, "redLightClose", 4);
		taco.mexicanRiceManager.greenLightForMexicanRiceClose = Sprites(taco.mexicanRiceManager.gameObject, "greenLightClose", 4);
		taco.mexicanaRice_Bowl = Sprites(taco.gameObject, "mexicanaRice_Bowl", 4, "MexicanRice_Picker");
		taco.appliance_EmpanadaOven = Sprites(taco.gameObject, "EmpanadaOven", 4, "ovenClosed", "ovenOpen");
		// The dips with their sprite on child 0 and their pickers, and the cheese, one chunk per upgrade level with its picker.
		taco.ingredient_Guacamole_Chunk = Sprites(taco.gameObject, "ingredient_Guacamole_Chunk", 1, "guacamole")[0];
		taco.ingredient_Guacamole_Picker = Sprites(taco.gameObject, "ingredient_Guacamole_Picker", 1)[0];
		taco.ingredient_Salsa_Chunk = Sprites(taco.gameObject, "ingredient_Salsa_Chunk", 1, "salsa")[0];
		taco.ingredient_Salsa_Picker = Sprites(taco.gameObject, "ingredient_Salsa_Picker", 1)[0];
		taco.ingredient_RefriedBeans_Chunk = Sprites(taco.gameObject, "ingredient_RefriedBeans_Chunk", 1, "refriedBeans")[0];
		taco.ingredient_Refriedbeans_Picker = Sprites(taco.gameObject, "ingredient_Refriedbeans_Picker", 1)[0];
		taco.ingredient_Cheese_Chunk = Sprites(taco.gameObject, "ingredient_Cheese_Chunk", 4, "cheesePicker");
	}

	// Objects under parent, hidden until the code shows them, each with its sprite and the named children with theirs.
	private static GameObject[] Sprites(GameObject parent, string name, int count, params string[] children)
	{
		GameObject[] items = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			items[i] = Child<SpriteRenderer>(parent, name + i).gameObject;
			foreach (string child in children)
			{
				Child<SpriteRenderer>(items[i], child);
			}
			items[i].SetActive(false);
		}
		return items;
	}

	private static GameObject Inactive(Type type)
	{
		GameObject go = new GameObject(type.Name);
		go.SetActive(false);
		go.AddComponent(type);
		return go;
	}

	private static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	public static ButtonAnimator Animated(string name, AnimationType type)
	{
		GameObject button = new GameObject(name);
		Transform target = new GameObject("Target").transform;
		target.SetParent(button.transform);
		ButtonAnimator animator = button.AddComponent<ButtonAnimator>();
		animator.animationType = type;
		animator.targetObject = target;
		animator.scaleUpTo = new Vector3(1.2f, 1.2f, 1f);
		animator.scaleDownTo = new Vector3(0.8f, 0.8f, 1f);
		animator.scaleFactor = 1f;
		animator.enableDisableTime = 0.5f;
		return animator;
	}
}
