/*
 * Scene singleton for the space street kitchen. It holds the dustbin, the main drink station and
 * the frying pan recipe tables, plus sprite slots paired with the sprite names used to fill them.
 * The first instance to wake becomes the static instance and clears it on destroy, so the getter's
 * FindObjectOfType can pick up the next kitchen. Its two methods turn the dustbin's BoxCollider
 * back on and start the main drink.
 */
using UnityEngine;

/// <summary>
/// Runs the space street kitchen (city 14): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class SpaceStreetKitchenManager : MonoBehaviour
{
	private static SpaceStreetKitchenManager _instance;

	public static SpaceStreetKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SpaceStreetKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	public FryingPanCombination[] fryingPanAstroBurritoCombination;
	public FryingPanCombination[] fryingPanGrilledSpaceCrabCombination;
	public FryingPanCombination[] fryingPanStarSteakCombination;

	/// <summary>
	/// Each names array has 12 entries from Game.SpriteNames and is read by index alongside the
	/// Sprite array with the same prefix, so both must keep the same length. Each single shadow
	/// sprite pairs with one name string.
	/// </summary>
	public string[] GrilledSpaceCrabSpritesNames = Game.SpriteNames("GrilledSpaceCrab", 12);
	public Sprite[] GrilledSpaceCrabSprites = new Sprite[12];
	public string[] astroBurritoSpritesNames = Game.SpriteNames("astroBurrito", 12);
	public Sprite[] astroBurritoSprites = new Sprite[12];
	public Sprite churrosShadowSprites;
	public string churrosShadowSpritesName = "churrosShadow";
	public string[] foodWarmerSpritesNames = Game.SpriteNames("foodWarmer", 12);
	public Sprite[] foodWarmerSprites = new Sprite[12];
	public string[] fryingPanSpritesNames = Game.SpriteNames("fryingPan", 12);
	public Sprite[] fryingPanSprites = new Sprite[12];
	public string[] neutronZingDeliverySpriteNames = Game.SpriteNames("neutronZingDelivery", 12);
	public Sprite[] neutronZingDeliverySprite = new Sprite[12];
	public Sprite[] plate_L = new Sprite[12];
	public string[] plate_L_SpriteName = Game.SpriteNames("plate_L_", 12);
	public Sprite[] plate_M = new Sprite[12];
	public string[] plate_M_SpriteName = Game.SpriteNames("plate_M_", 12);
	public Sprite[] plate_R = new Sprite[12];
	public string[] plate_R_SpriteName = Game.SpriteNames("plate_R_", 12);
	public string[] ranceSauceSpritesNames = Game.SpriteNames("ranceSauce", 12);
	public Sprite[] ranceSauceSprites = new Sprite[12];
	public Sprite shadowGlassSprites;
	public string shadowGlassSpritesName = "shadowGlass";
	public string[] spaceKababDelivarySpriteNames = Game.SpriteNames("spaceKababDelivary", 12);
	public Sprite[] spaceKababDelivarySprite = new Sprite[12];
	public string[] spacePlateSpritesNames = Game.SpriteNames("spacePlate", 12);
	public Sprite[] spacePlateSprites = new Sprite[12];
	public string[] spaceSaladSpritesNames = Game.SpriteNames("spaceSalad", 12);
	public Sprite[] spaceSaladSprites = new Sprite[12];
	public string[] starSteakSpritesNames = Game.SpriteNames("starSteak", 12);
	public Sprite[] starSteakSprites = new Sprite[12];
	public string[] tessaractChurrosDeliverySpriteNames = Game.SpriteNames("tessaractChurrosDelivery", 12);
	public Sprite[] tessaractChurrosDeliverySprite = new Sprite[12];
	public string[] whiteRiceWithChopStickSpritesNames = Game.SpriteNames("whiteRiceWithChopStick", 12);
	public Sprite[] whiteRiceWithChopStickSprites = new Sprite[12];

	private void Awake()
	{
		// A second kitchen that wakes while one is registered stays unregistered but is not
		// destroyed.
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		// Requires a BoxCollider on dustbin; without one GetComponent returns null and the
		// assignment throws.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}
}
