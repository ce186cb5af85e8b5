using System;
using System.Collections.Generic;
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
		SceneManager.Register("Demo", Demo);
		SceneManager.Register("AgreementScene", AgreementScene);
		SceneManager.Register("Splash", Splash);
		SceneManager.Register("MainMenu", () => Menu(-1));
		// City1..City17: "City" + (cityID + 1), as MenuSystem.StateTransitionInProgress loads them.
		for (int cityID = 0; cityID < KitchenManagers.Length; cityID++)
		{
			int id = cityID;
			SceneManager.Register("City" + (id + 1), () => Menu(id));
		}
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
		splash.AddComponent<SoundManagerForSplash>();
		splash.AddComponent<ServerDataHandler>();
		GameObject session = new GameObject("SessionHandler");
		session.AddComponent<ServerDataConfigHandler>();
		session.AddComponent<RandomGenerator>();
		session.AddComponent<SessionHandler>();
		// Serialized in the scene in Unity; they only name the app to the backend stand-in.
		PBManager pb = new GameObject("PBManager").AddComponent<PBManager>();
		pb.app_id = "local-app";
		pb.secret_key = "local-secret";
		GameObject cloud = new GameObject("GoogleCloudSave");
		cloud.AddComponent<GameData>();
		cloud.AddComponent<GoogleCloudSave>();
		Managers(typeof(ServerIAPHandler), typeof(FacebookManager), typeof(AnalyticsManager), typeof(SwrveManager), typeof(AWSAnalytics));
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
		menu.AddComponent<SettingScript>();
		CitySelectionState cityMap = menu.GetComponent<CitySelectionState>();
		cityMap.cities = new Cities[Global.totalCitiesImplemented + 1];
		for (int i = 0; i < cityMap.cities.Length; i++)
		{
			cityMap.cities[i] = new Cities { forsaleText = new GameObject("forsaleText" + i, typeof(Text)) };
		}
		Placeholders.SetArrayLength(typeof(CitySelectionState), "coloredCitySprites", cityMap.cities.Length);
		Placeholders.SetArrayLength(typeof(CitySelectionState), "navigationButtonItemObjects", cityMap.cities.Length);
		Placeholders.SetArrayLength(typeof(CitySelectionState), "bubbleTeaOnboardingCityMap", 1);
		Placeholders.SetArrayLength(typeof(FbFriendUI), "profilePics", 3);
		Placeholders.SetArrayLength(typeof(FbFriendUI), "name", 3);
		Placeholders.SetArrayLength(typeof(MainMenuState), "coinsTexts", 1);
		Placeholders.SetArrayLength(typeof(MainMenuState), "gemsTexts", 1);
		Managers(typeof(SoundManager), typeof(FacebookManager), typeof(AnalyticsManager), typeof(SwrveManager), typeof(AdManager),
			typeof(InAppPurchaseScript), typeof(InitPlugins), typeof(GooglePlayServices), typeof(Game),
			typeof(DailyRewardSystem), typeof(PitchSystem), typeof(OnBoarding), typeof(BundleScript), typeof(ChristmasOffer),
			typeof(ChineseNewYearEvent), typeof(SeasonalEventManager), typeof(CoinToGemConverter), typeof(PersistentStarterPackSystem),
			typeof(DailyQuestManager), typeof(DailyQuestServerHandler), typeof(DailyQuestUIHandler), typeof(MissionSystemManager));
		CoinToGemConverter converter = Object.FindObjectOfType<CoinToGemConverter>();
		converter.cityMapTruckObject = Holding(typeof(Image), "cityMapTruckObject");
		Placeholders.SetArrayLength(typeof(CoinToGemConverter), "partyBusWheel", 5);
		if (cityID >= 0)
		{
			// The level's clock and customers wake when InGameState starts the level.
			InGameState inGame = menu.GetComponent<InGameState>();
			inGame.gameManager = Inactive(typeof(GameManager));
			inGame.customerHandler = Inactive(typeof(CustomerHandler));
			Managers(KitchenManagers[cityID]);
		}
	}

	private static void Managers(params Type[] types)
	{
		foreach (Type type in types)
		{
			new GameObject(type.Name).AddComponent(type);
		}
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

	// The first commit's stand-alone components: a glowing sprite, a pulsing and a blinking button, the game-play timer, a sprite bundle.
	public static void Demo()
	{
		GameObject glow = new GameObject("Glow");
		glow.AddComponent<SpriteRenderer>();
		glow.AddComponent<GlowScript>().speed = 1f;

		Animated("PulseButton", AnimationType.ScaleAnimation);
		Animated("BlinkButton", AnimationType.EnableDisableAnimation);

		new GameObject("Timer").AddComponent<GamePlayTimer>();

		GameObject bundle = new GameObject("Bundle");
		bundle.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "coin_icon" };
		bundle.AddComponent<SpriteBundle>();

		new GameObject("Title").AddComponent<Text>().text = "Demo";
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
