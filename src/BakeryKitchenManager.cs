/*
 * Holds the bakery kitchen's scene references and its sprite tables. Most sprite tables are
 * four-slot arrays, each paired with a static table of bundle names built from a base name and a
 * count of four. Single sprites, such as the shadows, plates and burnt cakes, carry one plain name
 * instead of an array. Other code reaches it through a singleton that is looked up only when first
 * needed; Awake fills its cache only when it is empty, and OnDestroy clears it only for itself.
 * Its two methods pass work on: one enables the dustbin's box collider, and the other starts the
 * main beverage's fill loop.
 */
using UnityEngine;

/// <summary>
/// Runs the bakery kitchen (city 3): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class BakeryKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached instance, filled by Awake or by the getter's scene search, whichever comes first.
	/// </summary>
	private static BakeryKitchenManager _instance;

	public static BakeryKitchenManager instance
	{
		get
		{
			// A null cache triggers a scene search on every read until a manager exists; with none
			// in the scene the getter returns null.
			if (_instance == null)
			{
				_instance = FindObjectOfType<BakeryKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;

	/// <summary>
	/// Arrays with four slots each, one per upgrade level; code that reads them must keep the index
	/// within 0 to 3.
	/// </summary>
	public Sprite[] butterCreamRoundSprite = new Sprite[4];
	public Sprite[] butterCreamSquareSprite = new Sprite[4];
	public Sprite[] cherrySprite = new Sprite[4];
	/// <summary>
	/// A single sprite with no per-level variants, so it looks the same at every upgrade level.
	/// </summary>
	public Sprite cupShadowSprite;
	public Sprite[] donutDeliverySprite = new Sprite[4];
	public Sprite donutShadowSprite;
	public Sprite[] glazeRoundCookedSprite = new Sprite[4];
	public Sprite[] glazeRoundSprite = new Sprite[4];
	public Sprite[] glazeSquareCookedSprite = new Sprite[4];
	public Sprite[] glazeSquareSprite = new Sprite[4];
	public Sprite[] hotChocolateDeliverySprite = new Sprite[4];
	public Sprite[] kiwiSprite = new Sprite[4];
	public Sprite[] mButterCreamRoundSprite = new Sprite[4];
	public Sprite[] mButterCreamSquareSprite = new Sprite[4];
	public Sprite[] mGlazeRoundCookedSprite = new Sprite[4];
	public Sprite[] mGlazeRoundSprite = new Sprite[4];
	public Sprite[] mGlazeSquareCookedSprite = new Sprite[4];
	public Sprite[] mGlazeSquareSprite = new Sprite[4];
	public Sprite[] mRoundCakeBaseCookedSprite = new Sprite[4];
	/// <summary>
	/// The plate sprites are single sprites, unlike the base sprites beside them, which come in
	/// four levels.
	/// </summary>
	public Sprite mRoundCakeBasePlate;
	public Sprite[] mRoundCakeBaseSprite = new Sprite[4];
	public Sprite[] mSquareCakeBaseCookedSprite = new Sprite[4];
	public Sprite mSquareCakeBasePlate;
	public Sprite[] mSquareCakeBaseSprite = new Sprite[4];
	public Sprite[] pineappleSprite = new Sprite[4];
	public Sprite[] roundCakeBaseCookedSprite = new Sprite[4];
	public Sprite roundCakeBasePlate;
	public Sprite[] roundCakeBaseSprite = new Sprite[4];
	/// <summary>
	/// Burnt cakes have a single sprite each, so burning looks the same at every upgrade level.
	/// </summary>
	public Sprite roundCakeBurntSprite;
	public Sprite[] roundKiwiSprite = new Sprite[4];
	public Sprite[] roundPineappleSprite = new Sprite[4];
	public Sprite[] squareCakeBaseCookedSprite = new Sprite[4];
	public Sprite squareCakeBasePlate;
	public Sprite[] squareCakeBaseSprite = new Sprite[4];
	public Sprite squareCakeBurntSprite;
	public Sprite[] strawberryRoundSprite = new Sprite[4];
	public Sprite[] strawberrySquareSprite = new Sprite[4];
	public Sprite[] waffleDeliverySprite = new Sprite[4];
	/// <summary>
	/// Static name tables, built once for the type and shared by all instances; the inspector
	/// cannot change them per object.
	/// </summary>
	public static string[] butterCreamRoundSpriteName = Game.SpriteNames("butterCreamRound", 4);
	public static string[] butterCreamSquareSpriteName = Game.SpriteNames("butterCreamSquare", 4);
	public static string[] cherrySpriteName = Game.SpriteNames("cherry", 4);
	/// <summary>
	/// The single sprites are looked up by a plain string rather than by a four-entry table.
	/// </summary>
	public static string cupShadowSpriteName = "cupShadow";
	public static string[] donutDeliverySpriteName = Game.SpriteNames("donutDelivery", 4);
	public static string donutShadowSpriteName = "donutShadow";
	public static string[] glazeRoundCookedSpriteName = Game.SpriteNames("glazeRoundCooked", 4);
	public static string[] glazeRoundSpriteName = Game.SpriteNames("glazeRound", 4);
	public static string[] glazeSquareCookedSpriteName = Game.SpriteNames("glazeSquareCooked", 4);
	public static string[] glazeSquareSpriteName = Game.SpriteNames("glazeSquare", 4);
	public static string[] hotChocolateDeliverySpriteName = Game.SpriteNames("hotChocolateDelivery", 4);
	public static string[] kiwiSpriteName = Game.SpriteNames("kiwi", 4);
	public static string[] mButterCreamRoundSpriteName = Game.SpriteNames("mButterCreamRound", 4);
	public static string[] mButterCreamSquareSpriteName = Game.SpriteNames("mButterCreamSquare", 4);
	public static string[] mGlazeRoundCookedSpriteName = Game.SpriteNames("mGlazeRoundCooked", 4);
	public static string[] mGlazeRoundSpriteName = Game.SpriteNames("mGlazeRound", 4);
	public static string[] mGlazeSquareCookedSpriteName = Game.SpriteNames("mGlazeSquareCooked", 4);
	public static string[] mGlazeSquareSpriteName = Game.SpriteNames("mGlazeSquare", 4);
	public static string[] mRoundCakeBaseCookedSpriteName = Game.SpriteNames("mRoundCakeBaseCooked", 4);
	public static string mRoundCakeBasePlateSpriteName = "mRoundCakeBasePlate";
	public static string[] mRoundCakeBaseSpriteName = Game.SpriteNames("mRoundCakeBase", 4);
	public static string[] mSquareCakeBaseCookedSpriteName = Game.SpriteNames("mSquareCakeBaseCooked", 4);
	public static string mSquareCakeBasePlateSpriteName = "mSquareCakeBasePlate";
	public static string[] mSquareCakeBaseSpriteName = Game.SpriteNames("mSquareCakeBase", 4);
	public static string[] pineappleSpriteName = Game.SpriteNames("pineapple", 4);
	public static string[] roundCakeBaseCookedSpriteName = Game.SpriteNames("roundCakeBaseCooked", 4);
	public static string roundCakeBasePlateSpriteName = "roundCakeBasePlate";
	public static string[] roundCakeBaseSpriteName = Game.SpriteNames("roundCakeBase", 4);
	public static string roundCakeBurntSpriteName = "roundCakeBurnt";
	public static string[] roundKiwiSpriteName = Game.SpriteNames("roundKiwi", 4);
	public static string[] roundPineappleSpriteName = Game.SpriteNames("roundPineapple", 4);
	public static string[] squareCakeBaseCookedSpriteName = Game.SpriteNames("squareCakeBaseCooked", 4);
	public static string squareCakeBasePlateSpriteName = "squareCakeBasePlate";
	public static string[] squareCakeBaseSpriteName = Game.SpriteNames("squareCakeBase", 4);
	public static string squareCakeBurntSpriteName = "squareCakeBurnt";
	public static string[] strawberryRoundSpriteName = Game.SpriteNames("strawberryRound", 4);
	public static string[] strawberrySquareSpriteName = Game.SpriteNames("strawberrySquare", 4);
	public static string[] waffleDeliverySpriteName = Game.SpriteNames("waffleDelivery", 4);

	private void Awake()
	{
		// A second bakery manager that wakes later does not replace the first one in the cache.
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		// Only the owning instance clears the cache, so destroying a duplicate does not orphan the
		// live manager.
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		// Throws if the dustbin has no BoxCollider, since GetComponent then returns null.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		// Delegates to the assigned beverage; BeverageManager ignores the call while its fill loop
		// is already running.
		mainBeverage.StartPreparing();
	}
}
