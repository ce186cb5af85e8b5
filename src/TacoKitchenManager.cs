/*
 * Sets up and tears down the taco-street kitchen scene. Awake registers the singleton, turns
 * level-based unlocks into Global flags when the menu is in the in-game state, and chooses between
 * the manual frying pans and the auto cooker. Start then runs StartGameplay in that same state,
 * which reads those Global flags and the per-city upgrade entries from UpgradeManager to show
 * appliances and pick each tier's sprites. CheckForItemUnlocking must run before StartGameplay
 * reads the flags, and Unity calling Awake before Start keeps that order. ResetProgress empties
 * the slabs and stops the cooking timers, and the per-frame hook is attached to
 * MenuSystem.OnUpdate only while the component is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TacoKitchenManager : MonoBehaviour
{
	private ScaledDeliveryItems scaledObj = new ScaledDeliveryItems();

	private Vector2 destinationPos = Vector2.zero;

	private Transform customerScaledObj;

	private Vector3 itemPos = new Vector3(0f, 0f, 0f);

	private float scaleOnDrag = 1.15f;

	private float platesOriginalScale = 1f;

	private float trayOriginalScale = 1f;

	private float NachoPlateOriginalSize = 1f;

	private float scaleOffset = 20f;

	private float offsetY = 50f;

	/// <summary>
	/// Gate for TacoKitchenManagerUpdate: it starts true and is set false the first time that
	/// method sees a selected object, so the block there runs once until something sets it back.
	/// </summary>
	private bool doScale = true;

	public ScaleCustomers[] scaleCustomers;

	private Transform scaledPlatformPlate;

	private float maxScaledSizeOfDeliveryItem = 0.15f;

	private int coinIndex = -1;

	/// <summary>
	/// Backing field for the instance property: Awake sets it, the getter may fill it lazily, and
	/// OnDestroy clears it.
	/// </summary>
	private static TacoKitchenManager _instance;

	private bool wrongDelivery = true;

	public Transform targetPosForCollectable;

	public InputType inputType;

	public GameObject pauseBtn;

	public Text scoreDeduction;

	public Animator scoreDeductionAnimator;

	public GameObject resultScreen;

	public GameObject selectedObject;

	public GameObject itemSelected;

	public GameObject dustbin;

	private Vector3 mousePositionPressed = new Vector3(0f, 0f, 0f);

	private Vector3 mousePositionMoved = new Vector3(0f, 0f, 0f);

	private Vector3 mousePositionMoved1 = new Vector3(0f, 0f, 0f);

	private float scaleX;

	private float scaleY;

	public bool isItemSelected;

	private bool moved;

	private bool matched;

	private bool canMatchWithCustomers;

	public Transform[] slab;

	public GameObject[] slabLock;

	public GameObject[] chips_Appatizer_Plates;

	public GameObject[] mexicanaRice_Bowl;

	public Transform[] tacoMaker_FryingPan;

	public Transform tacoMaker_FryingPanParentObj;

	public GameObject autoCooker;

	public Animator autocookerAnimatorBowl;

	public Animator autocookerAnimatorHardShell;

	public GameObject refillSpecialItem;

	private bool isObjScaled;

	public float[] deliveryItemOrignalScale;

	public GameObject ingredient_PlainTortilla_Chunk;

	public GameObject ingredient_Guacamole_Chunk;

	public GameObject[] ingredient_Cheese_Chunk;

	public GameObject ingredient_Salsa_Chunk;

	public GameObject ingredient_Plate_Chunk;

	public GameObject ingredient_RefriedBeans_Chunk;

	public GameObject ingredient_Guacamole_Picker;

	public GameObject ingredient_Salsa_Picker;

	public GameObject ingredient_Refriedbeans_Picker;

	public GameObject ingredient_MexicanRice_Picker;

	public GameObject[] appliance_ChipsMaker;

	public GameObject[] appliance_MexicanaRiceMaker;

	public GameObject[] appliance_EmpanadaOven;

	public GameObject[] appliance_HardShellTacoMaker;

	public GameObject[] appliance_BowlTacoMaker;

	public SpriteDetails[] tabletop_PlateChunk_SpriteDetails;

	public SpriteDetails[] tabletop_Plate_SpriteDetails;

	public SpriteDetails[] chips_Plate_SpriteDetails;

	public SpriteDetails[] ingredient_PlainTortilla_SpriteDetails;

	public SpriteDetails[] ingredient_Guacamole_SpriteDetails;

	public SpriteDetails[] ingredient_Cheese_SpriteDetails;

	public SpriteDetails[] ingredient_Salsa_SpriteDetails;

	public SpriteDetails[] ingredient_RefriedBeans_SpriteDetails;

	public SpriteDetails[] ingredient_Plate_SpriteDetails;

	public SpriteDetails[] ingredient_HardShellTaco_SpriteDetails;

	public SpriteDetails[] ingredient_BowlTaco_SpriteDetails;

	public SpriteDetails[] ingredient_Empadana_SpriteDetails;

	public SpriteDetails[] ingredient_Chips_SpriteDetails;

	public SpriteDetails[] ingredient_MexicanRice_SpriteDetails;

	public SpriteDetails[] hardShellTaco_UnCook_SpriteDetails;

	public SpriteDetails[] bowlTaco_UnCook_SpriteDetails;

	public SpriteDetails[] hardShellTaco_Cook_SpriteDetails;

	public SpriteDetails[] bowlTaco_Cook_SpriteDetails;

	public SpriteDetails[] appliance_HardShellTacoMaker_SpriteDetails;

	public SpriteDetails[] appliance_HardShellTacoMaker_FrontLayer_SpriteDetails;

	public SpriteDetails[] appliance_BowlTacoMaker_Open_SpriteDetails;

	public SpriteDetails[] appliance_BowlTacoMaker_Close_SpriteDetails;

	public SpriteDetails[] appliance_MexicanRiceMaker_Open_SpriteDetails;

	public SpriteDetails[] appliance_MexicanRiceMaker_Close_SpriteDetails;

	public SpriteDetails[] appliance_ChipsMaker_SpriteDetails;

	public SpriteDetails[] appliance_EmpanadaOven_Open_SpriteDetails;

	public SpriteDetails[] appliance_EmpanadaOven_Close_SpriteDetails;

	public SpriteDetails[] appliance_Empanada_Plate_SpriteDetails;

	public RaycastHit hit1;

	public BoxCollider flanTray;

	/// <summary>
	/// These three flags are static, so every TacoKitchenManager shares them and their values
	/// outlive a single scene object.
	/// </summary>
	public static bool startEmpanadaOven;

	public static bool startMexicanRiceCooker;

	public static bool startChipsMaker;

	public PotatoWedgesManager empanadaManager;

	public PotatoWedgesManager mexicanRiceManager;

	public PotatoWedgesManager chipsManager;

	public SpriteDetails[] customer_Guacamole_SpriteDetails;

	public SpriteDetails[] customer_Cheese_SpriteDetails;

	public SpriteDetails[] customer_Salsa_SpriteDetails;

	public SpriteDetails[] customer_RefriedBeans_SpriteDetails;

	public SpriteDetails[] customer_Plate_SpriteDetails;

	public SpriteDetails[] customer_MexicanRice_SpriteDetails;

	public SpriteDetails[] customer_FlanCake_SpriteDetails;

	public SpriteDetails[] cheesePicker;

	public SpriteDetails[] tortillaPicker;

	public SpriteDetails[] ingredient_TacoRawInHardShellTaco_SpriteDetails;

	public SpriteDetails[] ingredient_TacoCookedInHardShellTaco_SpriteDetails;

	public SpriteDetails ingredient_TacoBurnedInHardShellTaco_SpriteDetails;

	public SpriteDetails[] ingredient_TacoRawInBowlTaco_SpriteDetails;

	public SpriteDetails[] ingredient_TacoCookedInBowlTaco_SpriteDetails;

	public SpriteDetails ingredient_TacoBurnedInBowlTaco_SpriteDetails;

	public SpriteDetails[] product_FlanCaramel_SpriteDetails;

	public SpriteDetails bowlTacoBurnedPickerImg;

	public string[] flanCakeUpgradeSpriteSequence;

	private bool isRefillButtonPressed;

	private bool playPlatePutDownSound;

	private bool checkWithPlate;

	public bool shouldMove;

	private bool shouldPlaySFX;

	public bool dontCheckForAppetizer;

	private bool shouldBreakLoop;

	private static Dictionary<string, int> cck;

	private static Dictionary<string, int> ccl;

	private static Dictionary<string, int> ccm;

	private int globalTip = 4;

	/// <summary>
	/// Returns the cached manager, or searches the loaded scene with FindObjectOfType when nothing
	/// is cached, for example when another script's Awake runs first. The result is null if no
	/// TacoKitchenManager exists in the scene.
	/// </summary>
	public static TacoKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<TacoKitchenManager>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		// Only the first manager to wake claims the static slot, so a later duplicate leaves the
		// existing reference in place.
		if (_instance == null)
		{
			_instance = this;
		}
		// Unlock flags are refreshed only in the in-game state, so a load in any other menu state
		// keeps whatever the Global flags already hold.
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			CheckForItemUnlocking(Global.levelNumber);
		}
		// Exactly one cooking path is visible: the manual frying-pan group when the auto cooker is
		// off, or else the auto cooker, with the pan group hidden.
		if (!Global.IsAutoCookerEnabledForTacoStreet)
		{
			tacoMaker_FryingPanParentObj.gameObject.SetActive(value: true);
		}
		else
		{
			tacoMaker_FryingPanParentObj.gameObject.SetActive(value: false);
			autoCooker.SetActive(value: true);
		}
		// Clears the shared tap flag each time a kitchen manager wakes.
		Global.isTapped = false;
	}

	private void OnDestroy()
	{
		// Clears the static regardless of which manager it points to, so the next read of instance
		// searches the scene again.
		if (_instance != null)
		{
			_instance = null;
		}
	}

	/// <summary>
	/// Returns every slab to an empty state. Each slab's first child loses its sprite, and its
	/// ProductManager is reset to productID -1, zero price and XP, an empty sprite name, no
	/// ingredient IDs and null ingredientContains. The slab tint goes back to opaque white.
	/// Afterwards the cooking timers are stopped on whichever cooker set is in use.
	/// </summary>
	public void ResetProgress()
	{
		Global.noOfCustomersGaveTipInALevel = 0;
		for (int i = 0; i < slab.Length; i++)
		{
			slab[i].GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
			ProductManager component = slab[i].GetChild(0).GetComponent<ProductManager>();
			component.productID = -1;
			component.productPrice = 0;
			component.XP = 0;
			component.spriteName = string.Empty;
			// Walking backward from the last index keeps each remaining index valid while
			// removing, and leaves the ingredient list empty; an empty list skips the loop.
			for (int j = component.ingredientIDs.Count - 1; j >= 0; j--)
			{
				component.ingredientIDs.RemoveAt(j);
			}
			component.ingredientContains = null;
			slab[i].transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
		// Mirrors the choice made in Awake. In auto-cooker mode, autoCooker children 1 and 2 hold
		// the TacoCooking timers. Otherwise every hard-shell and bowl maker in the arrays is
		// stopped, whether or not it was activated.
		if (Global.IsAutoCookerEnabledForTacoStreet)
		{
			instance.autoCooker.transform.GetChild(1).gameObject.GetComponent<TacoCooking>().StopTimers();
			instance.autoCooker.transform.GetChild(2).gameObject.GetComponent<TacoCooking>().StopTimers();
		}
		else
		{
			for (int k = 0; k < appliance_HardShellTacoMaker.Length; k++)
			{
				appliance_HardShellTacoMaker[k].GetComponent<TacoCooking>().StopTimers();
			}
			for (int l = 0; l < appliance_BowlTacoMaker.Length; l++)
			{
				appliance_BowlTacoMaker[l].GetComponent<TacoCooking>().StopTimers();
			}
		}
	}

	private void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps the hook from firing on a disabled
		// or destroyed manager and from being added twice across enable cycles.
		MenuSystem.OnUpdate += TacoKitchenManagerUpdate;
	}

	private void OnDisable()
	{
		MenuSystem.OnUpdate -= TacoKitchenManagerUpdate;
	}

	private void Start()
	{
		// The HUD value is set in every menu state, while gameplay setup below happens only in the
		// in-game state.
		PlayerExperience.SetHUDValue();
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			StartGameplay();
		}
	}

	/// <summary>
	/// Each block reads the upgrade entry for the current city at a fixed slot. The appliance slots
	/// are 0 for the hard-shell maker, 1 for chips, 4 for tabletop plates, 5 for the bowl maker, 6
	/// for the rice maker and 7 for the empanada oven. The ingredient slots are 0 for tortilla, 1
	/// for guacamole, 2 for cheese, 3 for salsa and 6 for refried beans. Each upgradeLevel indexes
	/// the sprite arrays and capacity[upgradeLevel] sets how many slots to show.
	/// </summary>
	private void StartGameplay()
	{
		PlayerExperience.CalculatePlayerExperience();
		// The refill item is shown when the flan count is zero or below, unless it is already
		// active.
		if (Global.TacoFlanCount <= 0 && !refillSpecialItem.activeSelf)
		{
			refillSpecialItem.SetActive(value: true);
		}
		if (Global.isTacoStreetLevel1ChipsOnBoardingDone)
		{
			Global.tacoSecondCustomerCame = true;
		}
		if (!Global.IsAutoCookerEnabledForTacoStreet)
		{
			if (Global.TacoHardShellTacoMakerUnlocked == 1)
			{
				ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
				int num = applianceUpgrade.capacity[applianceUpgrade.upgradeLevel];
				// Worked example: if capacity is {1, 2, 3} and upgradeLevel is 1, num is 2 and
				// makers 0 and 1 are activated, so the maker array needs at least num entries.
				for (int i = 0; i < num; i++)
				{
					appliance_HardShellTacoMaker[i].gameObject.SetActive(value: true);
				}
			}
			if (Global.TacoBowlMakerUnlocked == 1)
			{
				ApplianceUpgrade applianceUpgrade2 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5];
				int num2 = applianceUpgrade2.capacity[applianceUpgrade2.upgradeLevel];
				for (int j = 0; j < num2; j++)
				{
					appliance_BowlTacoMaker[j].gameObject.SetActive(value: true);
				}
			}
		}
		else
		{
			// In auto-cooker mode, children 1 and 2 show the bowl and hard-shell sprites. Both are
			// tiered by the tortilla ingredient's upgrade level (ingredient slot 0), not by an
			// appliance level.
			autoCooker.transform.GetChild(1).GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = ingredient_BowlTaco_SpriteDetails[UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel].sprite;
			autoCooker.transform.GetChild(2).GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = ingredient_HardShellTaco_SpriteDetails[UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel].sprite;
		}
		if (Global.TacoMexicanaRiceMakerUnlocked == 1 && Global.TacoMexicanRiceUnlocked == 1)
		{
			ApplianceUpgrade applianceUpgrade3 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[6];
			// Each rice-maker tier is its own object in the array, and only the one for the
			// current upgradeLevel is activated.
			appliance_MexicanaRiceMaker[applianceUpgrade3.upgradeLevel].gameObject.SetActive(value: true);
			appliance_MexicanaRiceMaker[applianceUpgrade3.upgradeLevel].transform.parent.Find("RedLight").gameObject.SetActive(value: true);
			appliance_MexicanaRiceMaker[applianceUpgrade3.upgradeLevel].transform.parent.Find("GreenLight").gameObject.SetActive(value: true);
			// The red and green lights are looked up under the parent of the tier-0 maker and
			// moved onto the current tier's close and open light holders. SetParent appends the
			// light as the last child, so GetChild(0) is that light only when the holder had no
			// children before. Zeroing its local position puts it on its holder.
			instance.appliance_MexicanaRiceMaker[0].transform.parent.Find("RedLight").transform.SetParent(instance.mexicanRiceManager.redLightForMexicanRiceClose[applianceUpgrade3.upgradeLevel].transform);
			instance.mexicanRiceManager.redLightForMexicanRiceClose[applianceUpgrade3.upgradeLevel].transform.GetChild(0).transform.localPosition = Vector3.zero;
			instance.appliance_MexicanaRiceMaker[0].transform.parent.Find("GreenLight").transform.SetParent(instance.mexicanRiceManager.greenLightForMexicanRiceOpen[applianceUpgrade3.upgradeLevel].transform);
			instance.mexicanRiceManager.greenLightForMexicanRiceOpen[applianceUpgrade3.upgradeLevel].transform.GetChild(0).transform.localPosition = Vector3.zero;
			// Of the four indicator holders, only the open-green one stays active, so the maker
			// starts out in its open state.
			instance.mexicanRiceManager.redLightForMexicanRiceOpen[applianceUpgrade3.upgradeLevel].SetActive(value: false);
			instance.mexicanRiceManager.greenLightForMexicanRiceOpen[applianceUpgrade3.upgradeLevel].SetActive(value: true);
			instance.mexicanRiceManager.redLightForMexicanRiceClose[applianceUpgrade3.upgradeLevel].SetActive(value: false);
			instance.mexicanRiceManager.greenLightForMexicanRiceClose[applianceUpgrade3.upgradeLevel].SetActive(value: false);
			appliance_MexicanaRiceMaker[applianceUpgrade3.upgradeLevel].gameObject.GetComponent<SpriteRenderer>().sprite = appliance_MexicanRiceMaker_Open_SpriteDetails[applianceUpgrade3.upgradeLevel].sprite;
			// Each rice bowl up to the current capacity gets the customer-facing rice sprite for
			// the maker's tier.
			for (int k = 0; k < applianceUpgrade3.capacity[applianceUpgrade3.upgradeLevel]; k++)
			{
				mexicanaRice_Bowl[k].transform.Find("MexicanRice_Picker").gameObject.GetComponent<SpriteRenderer>().sprite = customer_MexicanRice_SpriteDetails[applianceUpgrade3.upgradeLevel].sprite;
			}
		}
		if (Global.TacoChipsMakerUnlocked == 1)
		{
			ApplianceUpgrade applianceUpgrade4 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
			appliance_ChipsMaker[applianceUpgrade4.upgradeLevel].gameObject.SetActive(value: true);
			appliance_ChipsMaker[applianceUpgrade4.upgradeLevel].gameObject.GetComponent<SpriteRenderer>().sprite = appliance_ChipsMaker_SpriteDetails[applianceUpgrade4.upgradeLevel].sprite;
			// The first capacity[upgradeLevel] chip plates in chipsManager take the tier's plate
			// sprite.
			for (int l = 0; l < applianceUpgrade4.capacity[applianceUpgrade4.upgradeLevel]; l++)
			{
				chipsManager.potatoWedges[l].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = chips_Plate_SpriteDetails[applianceUpgrade4.upgradeLevel].sprite;
			}
		}
		if (Global.TacoEmpanadaOvenUnlocked == 1)
		{
			ApplianceUpgrade applianceUpgrade5 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[7];
			appliance_EmpanadaOven[applianceUpgrade5.upgradeLevel].gameObject.SetActive(value: true);
			// Child 0 of the oven takes the closed-door sprite for the tier and child 1 takes the
			// open-door sprite.
			appliance_EmpanadaOven[applianceUpgrade5.upgradeLevel].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = appliance_EmpanadaOven_Close_SpriteDetails[applianceUpgrade5.upgradeLevel].sprite;
			appliance_EmpanadaOven[applianceUpgrade5.upgradeLevel].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = appliance_EmpanadaOven_Open_SpriteDetails[applianceUpgrade5.upgradeLevel].sprite;
		}
		Debug.Log((object)("++++++++++++Global.TacoPlainTortillaUnlocked " + Global.TacoPlainTortillaUnlocked));
		// The tortilla station appears only in manual mode. In auto-cooker mode, or when tortilla
		// is locked, its whole parent is hidden.
		if (Global.TacoPlainTortillaUnlocked == 1 && !Global.IsAutoCookerEnabledForTacoStreet)
		{
			IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0];
			ingredient_PlainTortilla_Chunk.transform.parent.gameObject.SetActive(value: true);
			ingredient_PlainTortilla_Chunk.SetActive(value: true);
			ingredient_PlainTortilla_Chunk.transform.GetComponent<SpriteRenderer>().sprite = ingredient_PlainTortilla_SpriteDetails[ingredientUpgrade.upgradeLevel].sprite;
		}
		else
		{
			ingredient_PlainTortilla_Chunk.transform.parent.gameObject.SetActive(value: false);
		}
		Debug.Log((object)("++++++++++++Global.TacoGuacamoleUnlocked " + Global.TacoGuacamoleUnlocked));
		if (Global.TacoGuacamoleUnlocked == 1)
		{
			IngredientUpgrade ingredientUpgrade2 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];
			ingredient_Guacamole_Chunk.SetActive(value: true);
			ingredient_Guacamole_Chunk.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = ingredient_Guacamole_SpriteDetails[ingredientUpgrade2.upgradeLevel].sprite;
			ingredient_Guacamole_Picker.GetComponent<SpriteRenderer>().sprite = customer_Guacamole_SpriteDetails[ingredientUpgrade2.upgradeLevel].sprite;
		}
		Debug.Log((object)("++++++++++++Global.TacoCheeseUnlocked " + Global.TacoCheeseUnlocked));
		if (Global.TacoCheeseUnlocked == 1)
		{
			IngredientUpgrade ingredientUpgrade3 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];
			// Like the rice maker, cheese has a separate chunk object per tier. The active tier's
			// object gets its chunk sprite and, on child 0, its picker sprite.
			ingredient_Cheese_Chunk[ingredientUpgrade3.upgradeLevel].SetActive(value: true);
			ingredient_Cheese_Chunk[ingredientUpgrade3.upgradeLevel].GetComponent<SpriteRenderer>().sprite = ingredient_Cheese_SpriteDetails[ingredientUpgrade3.upgradeLevel].sprite;
			ingredient_Cheese_Chunk[ingredientUpgrade3.upgradeLevel].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = cheesePicker[ingredientUpgrade3.upgradeLevel].sprite;
		}
		if (Global.TacoSalsaUnlocked == 1)
		{
			IngredientUpgrade ingredientUpgrade4 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
			ingredient_Salsa_Chunk.SetActive(value: true);
			ingredient_Salsa_Chunk.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = ingredient_Salsa_SpriteDetails[ingredientUpgrade4.upgradeLevel].sprite;
			ingredient_Salsa_Picker.GetComponent<SpriteRenderer>().sprite = customer_Salsa_SpriteDetails[ingredientUpgrade4.upgradeLevel].sprite;
		}
		if (Global.TacoRefriedBeansUnlocked == 1)
		{
			IngredientUpgrade ingredientUpgrade5 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
			ingredient_RefriedBeans_Chunk.SetActive(value: true);
			ingredient_RefriedBeans_Chunk.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = ingredient_RefriedBeans_SpriteDetails[ingredientUpgrade5.upgradeLevel].sprite;
			ingredient_Refriedbeans_Picker.GetComponent<SpriteRenderer>().sprite = customer_RefriedBeans_SpriteDetails[ingredientUpgrade5.upgradeLevel].sprite;
		}
		// Tests the flag with != 0 rather than == 1, so any nonzero value counts as unlocked here.
		if (Global.TacoTableTopPlatesUnlocked != 0)
		{
			int upgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
			ingredient_Plate_Chunk.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = tabletop_PlateChunk_SpriteDetails[upgradeLevel].sprite;
			ingredient_Plate_Chunk.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = tabletop_PlateChunk_SpriteDetails[upgradeLevel].sprite;
		}
		if (Global.TacoHardShellTacoMakerUnlocked != 0)
		{
			int upgradeLevel2 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel;
			int num3 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].capacity[upgradeLevel2];
			// Re-skins the fryer on the first capacity makers. It also runs in auto-cooker mode,
			// where those makers were not activated above.
			for (int m = 0; m < num3; m++)
			{
				appliance_HardShellTacoMaker[m].transform.Find("Taco_Fryer").gameObject.GetComponent<SpriteRenderer>().sprite = appliance_HardShellTacoMaker_SpriteDetails[upgradeLevel2].sprite;
			}
		}
		ChangeItemSpriteAccordingToUpgradeLevel();
	}

	/// <summary>
	/// Ticks through MenuSystem.OnUpdate rather than Unity's Update, so it runs only while
	/// MenuSystem raises that event and this component is enabled.
	/// </summary>
	private void TacoKitchenManagerUpdate()
	{
		if (selectedObject != null && doScale)
		{
			doScale = false;
			float num = 1.15f;
			float num2 = 1.75f;
			float num3 = 2.5f;
			float num4 = 2.5f;
		}
	}

	// Unlocks every appliance and ingredient whose unlock level the given level has reached.
	public void CheckForItemUnlocking(int level)
	{
		ApplianceUpgrade[] appliances = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade;
		IngredientUpgrade[] ingredients = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade;
		// Uses <=, so an item unlocks on its own unlock level. For example, unlockLevel 3 with
		// level 3 sets the flag. Flags are only ever set to 1 here, so passing a lower level never
		// relocks anything.
		if (appliances[0].unlockLevel <= level) Global.TacoHardShellTacoMakerUnlocked = 1;
		if (appliances[1].unlockLevel <= level) Global.TacoChipsMakerUnlocked = 1;
		if (appliances[4].unlockLevel <= level) Global.TacoTableTopPlatesUnlocked = 1;
		if (appliances[5].unlockLevel <= level) Global.TacoBowlMakerUnlocked = 1;
		// The rice slot sets both the maker flag and the rice flag, because StartGameplay requires
		// both before it shows the rice maker.
		if (appliances[6].unlockLevel <= level)
		{
			Global.TacoMexicanaRiceMakerUnlocked = 1;
			Global.TacoMexicanRiceUnlocked = 1;
		}
		if (appliances[7].unlockLevel <= level) Global.TacoEmpanadaOvenUnlocked = 1;
		if (ingredients[0].unlockLevel <= level) Global.TacoPlainTortillaUnlocked = 1;
		if (ingredients[1].unlockLevel <= level) Global.TacoGuacamoleUnlocked = 1;
		if (ingredients[2].unlockLevel <= level) Global.TacoCheeseUnlocked = 1;
		if (ingredients[3].unlockLevel <= level) Global.TacoSalsaUnlocked = 1;
		if (ingredients[6].unlockLevel <= level) Global.TacoRefriedBeansUnlocked = 1;
	}

	/// <summary>
	/// Sets the plate chunk's own sprite, whereas StartGameplay set its two children. Every chips
	/// appetizer plate gets the chips maker's tier sprite, across the whole array rather than only
	/// up to capacity.
	/// </summary>
	public void ChangeItemSpriteAccordingToUpgradeLevel()
	{
		int plateLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
		ingredient_Plate_Chunk.GetComponent<SpriteRenderer>().sprite = tabletop_PlateChunk_SpriteDetails[plateLevel].sprite;
		int chipsLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel;
		for (int i = 0; i < chips_Appatizer_Plates.Length; i++)
		{
			chips_Appatizer_Plates[i].GetComponent<SpriteRenderer>().sprite = chips_Plate_SpriteDetails[chipsLevel].sprite;
		}
	}

	public void EnableDustBinCollider()
	{
		// Turns the dustbin's BoxCollider back on, so it takes part in physics and raycast queries
		// again.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}
}
