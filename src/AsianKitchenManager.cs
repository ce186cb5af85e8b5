/*
 * Holds the Asian kitchen's scene references and its tables of sprites by upgrade level, with a
 * static table of bundle names beside each sprite array. Other code reaches it through a singleton
 * that is looked up only when first needed. Awake claims the singleton slot only if it is empty,
 * and OnDestroy frees it only for itself. The methods pass work on: one enables the dustbin's
 * collider, one starts the main beverage's fill loop, and one swaps the plate sprites to match the
 * upgrade level stored for the current city.
 */
using UnityEngine;

/// <summary>
/// Runs the Asian kitchen (city 5): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class AsianKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached instance, set by Awake or, when it is read before Awake runs, by a scene search.
	/// </summary>
	private static AsianKitchenManager _instance;

	public static AsianKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				// The search runs only while the cache is null, so with no manager in the scene
				// every read searches again and returns null.
				_instance = FindObjectOfType<AsianKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	public SpriteRenderer[] plates;
	public FryingPanCombination[] fryingPanFishCombination;
	public FryingPanCombination[] fryingPanSteakCombination;
	public FryingPanCombination[] fryingPanTofuCombination;

	/// <summary>
	/// Four-slot arrays; plateSprites is indexed by an upgrade level, so that level must lie in 0
	/// to 3.
	/// </summary>
	public Sprite[] bokchoySprites = new Sprite[4];
	public Sprite[] dumplingDelivarySprite = new Sprite[4];
	public Sprite[] fishSprites = new Sprite[4];
	public Sprite[] fryingPanSprites = new Sprite[4];
	public Sprite[] greenTeaDeliverySprite = new Sprite[4];
	public Sprite[] noodlesSprites = new Sprite[4];
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] puddingDeliverySprite = new Sprite[4];
	public Sprite shadow;
	public Sprite[] soygravySprites = new Sprite[4];
	public Sprite[] steakSprites = new Sprite[4];
	public Sprite[] teaPotSprites = new Sprite[4];
	public Sprite[] tofuSprites = new Sprite[4];
	/// <summary>
	/// Static, so each name table is built once for the type and shared by every instance, not set
	/// per object in the inspector.
	/// </summary>
	public static string[] bokchoySpritesName = Game.SpriteNames("bokchoy", 4);
	public static string[] dumplingDelivarySpriteName = Game.SpriteNames("dumplingDelivary", 4);
	public static string[] fishSpritesName = Game.SpriteNames("fish", 4);
	public static string[] fryingPanSpritesName = Game.SpriteNames("fryingPan", 4);
	public static string[] greenTeaDeliverySpriteName = Game.SpriteNames("greenTeaDelivery", 4);
	public static string[] noodlesSpritesName = Game.SpriteNames("noodles", 4);
	public static string[] plateSpritesName = Game.SpriteNames("plate", 4);
	public static string[] puddingDeliverySpriteName = Game.SpriteNames("puddingDelivery", 4);
	public static string[] puddingSpriteName = Game.SpriteNames("pudding", 4);
	public static string shadowName = "shadow";
	public static string[] soygravySpritesName = Game.SpriteNames("soygravy", 4);
	public static string[] steakSpritesName = Game.SpriteNames("steak", 4);
	public static string[] teaPotSpritesName = Game.SpriteNames("teaPot", 4);
	public static string[] tofuSpritesName = Game.SpriteNames("tofu", 4);

	private void Awake()
	{
		// Only the first manager to wake claims the slot; a later duplicate leaves it alone.
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		// Clears the cache only when this object owns it, so destroying a duplicate keeps the live
		// manager reachable.
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}

	/// <summary>
	/// Shows the serving plates of the plate appliance's (slot 4) upgrade level.
	/// </summary>
	public void ChangeItemSpriteAccordingToUpgradeLevel()
	{
		// Reads slot 4 of the current city's upgrade list; if that level is 2, every plate gets
		// plateSprites[2].
		int level = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
		foreach (SpriteRenderer plate in plates)
		{
			plate.sprite = plateSprites[level];
		}
	}
}
