/*
 * Exposes the ramen kitchen's dustbin, main beverage and two side-dish cookers through a
 * scene-wide instance, and holds its tables of sprite names and Sprite arrays, four to a set.
 * Almost every Sprite array sits beside a name array built with the same count, and the pair lines
 * up by index, so the sprite in slot 2 belongs to the name in slot 2. kombuchaTeaShadow has a
 * single name and sprite.
 */
using UnityEngine;

/// <summary>
/// Runs the ramen kitchen (city 15): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class RamenStreetKitchenManager : MonoBehaviour
{
	private static RamenStreetKitchenManager _instance;

	public static RamenStreetKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				// Falls back to a scene search when read before Awake or after destruction, and
				// yields null if none is active.
				_instance = FindObjectOfType<RamenStreetKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	/// <summary>
	/// Two PotatoWedgesManager cookers live in this kitchen, but PotatoWedgesManager.instance
	/// returns only one, so each is reached through its own field here.
	/// </summary>
	public PotatoWedgesManager gyozaManager;
	public PotatoWedgesManager takoyakiManager;

	public GameObject GyozaAutoCookerFryParticle;
	public Sprite[] NoodleBowlSprite = new Sprite[4];
	/// <summary>
	/// Initializers only shape new components; values saved in the scene or prefab replace them, so
	/// changing a count here leaves existing arrays at their saved size.
	/// </summary>
	public string[] TakoyakiPlateSpriteName = Game.SpriteNames("TakoyakiPlate", 4);
	public Sprite[] TakoyakiPlateSprite = new Sprite[4];
	public string[] TraySpriteName = Game.SpriteNames("Tray", 4);
	public string[] TraySpriteRightName = Game.SpriteNames("TraySpriteRight", 4);
	public Sprite[] TraySpriteRight = new Sprite[4];
	public Sprite[] TraySprite = new Sprite[4];
	public string[] boiledEggSpritesName = Game.SpriteNames("boiledEgg", 4);
	public string[] boiledEggSpritesOnRamenName = Game.SpriteNames("boiledEggSpritesOnRamen", 4);
	public Sprite[] boiledEggSpritesOnRamen = new Sprite[4];
	public Sprite[] boiledEggSprites = new Sprite[4];
	public string[] brothPotStackSpritesName = Game.SpriteNames("brothPotStack", 4);
	public Sprite[] brothPotStackSprites = new Sprite[4];
	public string[] chocolateSticksDeliverySpriteName = Game.SpriteNames("chocolateSticksDelivery", 4);
	public Sprite[] chocolateSticksDeliverySprite = new Sprite[4];
	public string[] eggRollsSpritesName = Game.SpriteNames("eggRolls", 4);
	public Sprite[] eggRollsSprites = new Sprite[4];
	public string[] gyozaSpritesName = Game.SpriteNames("gyoza", 4);
	public Sprite[] gyozaSprites = new Sprite[4];
	public string[] japaneseFanDeliverySpriteName = Game.SpriteNames("japaneseFanDelivery", 4);
	public Sprite[] japaneseFanDeliverySprite = new Sprite[4];
	public string[] katsuSpritesName = Game.SpriteNames("katsu", 4);
	public string[] katsuSpritesOnRamenName = Game.SpriteNames("katsuSpritesOnRamen", 4);
	public Sprite[] katsuSpritesOnRamen = new Sprite[4];
	public string[] katsuSpritesOnTrayName = Game.SpriteNames("katsuSpritesOnTray", 4);
	public Sprite[] katsuSpritesOnTray = new Sprite[4];
	public Sprite[] katsuSprites = new Sprite[4];
	public string[] kawaiiPlushiesDeliverySpriteName = Game.SpriteNames("kawaiiPlushiesDelivery", 4);
	public Sprite[] kawaiiPlushiesDeliverySprite = new Sprite[4];
	public string[] kitsuneMaskDeliverySpriteName = Game.SpriteNames("kitsuneMaskDelivery", 4);
	public Sprite[] kitsuneMaskDeliverySprite = new Sprite[4];
	public string[] kombuchaTeaDeliverySpriteName = Game.SpriteNames("kombuchaTeaDelivery", 4);
	public Sprite[] kombuchaTeaDeliverySprite = new Sprite[4];
	public Sprite[] kombuchaTeaDispenserSprite = new Sprite[4];
	public string[] kombuchaTeaDispenserSpriteName = Game.SpriteNames("kombuchaTeaDispenser", 4);
	/// <summary>
	/// The shadow is one sprite rather than a set of four, so it takes one name string.
	/// </summary>
	public Sprite kombuchaTeaShadowSprite;
	public string kombuchaTeaShadowSpriteName = "kombuchaTeaShadow";
	public string[] mochiDeliverySpriteName = Game.SpriteNames("mochiDelivery", 4);
	public string[] noodlesSpritesBurntName = Game.SpriteNames("noodlesSpritesBurnt", 4);
	public Sprite[] noodlesSpritesBurnt = new Sprite[4];
	public string[] noodlesSpritesCookedName = Game.SpriteNames("noodlesSpritesCooked", 4);
	public Sprite[] noodlesSpritesCooked = new Sprite[4];
	public string[] noodlesSpritesRawName = Game.SpriteNames("noodlesSpritesRaw", 4);
	public Sprite[] noodlesSpritesRaw = new Sprite[4];
	public Sprite[] noriSpritesForRamen = new Sprite[4];
	public string[] noriSpritesFortakoyakiName = Game.SpriteNames("noriSpritesFortakoyaki", 4);
	public Sprite[] noriSpritesFortakoyaki = new Sprite[4];
	public string[] noriSpritesNameForRamen = Game.SpriteNames("noriSpritesNameForRamen", 4);
	public string[] noriSpritesName = Game.SpriteNames("nori", 4);
	public Sprite[] noriSprites = new Sprite[4];
	public string[] onigiriSpritesName = Game.SpriteNames("onigiri", 4);
	public Sprite[] onigiriSprites = new Sprite[4];
	public string[] plateSpritesName = Game.SpriteNames("plate", 4);
	public Sprite[] plateSprites = new Sprite[4];
	public string[] ramenBowlSoupSpritesName = Game.SpriteNames("ramenBowlSoup", 4);
	public Sprite[] ramenBowlSoupSprites = new Sprite[4];
	public string[] ramenPotLeftSpritesName = Game.SpriteNames("ramenPotLeft", 4);
	public Sprite[] ramenPotLeftSprites = new Sprite[4];
	public string[] ramenPotSpritesName = Game.SpriteNames("ramenPot", 4);
	public Sprite[] ramenPotSprites = new Sprite[4];
	public string[] soySauceSpritesName = Game.SpriteNames("soySauce", 4);
	public Sprite[] soySauceSprites = new Sprite[4];
	public string[] takoyakiSpritesName = Game.SpriteNames("takoyaki", 4);
	public Sprite[] takoyakiSprites = new Sprite[4];

	private void Awake()
	{
		// The first instance to wake is kept; a later duplicate stays in the scene but is never
		// returned by instance.
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		// Clears the cache only when this is the cached object, so destroying a duplicate leaves
		// the live instance in place.
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		// Needs a BoxCollider on dustbin; without one GetComponent returns null and this line
		// throws.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		// Forwards to the assigned BeverageManager, so mainBeverage must be set in the scene.
		mainBeverage.StartPreparing();
	}
}
