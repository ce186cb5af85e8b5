/*
 * Holds the breakfast kitchen's scene references, its four-level sprite arrays, and the names used
 * to look those sprites up. It shares a singleton pattern with the other kitchen managers: the
 * instance is found when first needed, Awake claims it only if it is free, and OnDestroy releases
 * it only for itself. Its methods enable the dustbin's collider, start the main beverage, and set
 * every plate to the sprite of the plate appliance's current upgrade level.
 */
using UnityEngine;

/// <summary>
/// Runs the breakfast kitchen (city 7): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class BreakfastKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached singleton, set in Awake or by the first read of the getter.
	/// </summary>
	private static BreakfastKitchenManager _instance;

	public static BreakfastKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				// Only searched for while the cache is empty; returns null if no manager is in the
				// scene.
				_instance = FindObjectOfType<BreakfastKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	public SpriteRenderer[] plates;
	public FryingPanCombination[] fryingPanBaconCombination;
	public FryingPanCombination[] fryingPanEggCombination;
	public FryingPanCombination[] fryingPanSausageCombination;

	/// <summary>
	/// Instance fields, unlike the static name tables of some other kitchens, so each manager
	/// builds its own arrays and serialized inspector values can replace them.
	/// </summary>
	public string[] baconSpritesNames = Game.SpriteNames("bacon", 4);
	public Sprite[] baconSprites = new Sprite[4];
	public string[] bakedBeansSpritesNames = Game.SpriteNames("bakedBeans", 4);
	public Sprite[] bakedBeansSprites = new Sprite[4];
	public string[] breakfastEggSpritesNames = Game.SpriteNames("breakfastEgg", 4);
	public Sprite[] breakfastEggSprites = new Sprite[4];
	public string[] danishPastryDeliverySpriteNames = Game.SpriteNames("danishPastryDelivery", 4);
	public Sprite[] danishPastryDeliverySprite = new Sprite[4];
	public string[] foodWarmerSpritesName = Game.SpriteNames("foodWarmer", 4);
	public Sprite[] foodWarmerSprites = new Sprite[4];
	public string[] friedTomatoesSpritesNames = Game.SpriteNames("friedTomatoes", 4);
	public Sprite[] friedTomatoeskSprites = new Sprite[4];
	public string[] fryingPanSpritesName = Game.SpriteNames("fryingPan", 4);
	public Sprite[] fryingPanSprites = new Sprite[4];
	public string[] orangeJuiceDeliverySpriteNames = Game.SpriteNames("orangeJuiceDelivery", 4);
	public Sprite[] orangeJuiceDeliverySprite = new Sprite[4];
	public string[] pancakeDelivarySpriteNames = Game.SpriteNames("pancakeDelivary", 4);
	public Sprite[] pancakeDelivarySprite = new Sprite[4];
	public string[] plateSpritesNames = Game.SpriteNames("plate", 4);
	public Sprite[] plateSprites = new Sprite[4];
	public string[] sauasageSpritesNames = Game.SpriteNames("sauasage", 4);
	public Sprite[] sausageSprites = new Sprite[4];
	/// <summary>
	/// Single sprites such as the glass shadow and the stored egg have one name each, not four.
	/// </summary>
	public Sprite shadowGlassSprites;
	public string shadowGlassSpritesName = "shadowGlass";
	public Sprite storageEggSprites;
	public string storageEggSpritesName = "storageEgg";
	public string[] toastSpritesNames = Game.SpriteNames("toast", 4);
	public Sprite[] toastSprites = new Sprite[4];

	private void Awake()
	{
		if (_instance == null)
		{
			// A later duplicate leaves the existing cache untouched.
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		if (_instance == this)
		{
			// Guarded, so destroying a duplicate manager keeps the live one cached.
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
		// The level comes from the current city's upgrade data; a level of 3 sets every plate to
		// plateSprites[3], the last of the four.
		int level = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
		foreach (SpriteRenderer plate in plates)
		{
			plate.sprite = plateSprites[level];
		}
	}
}
