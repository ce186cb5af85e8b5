/*
 * Holds one scene's sandwich kitchen sprite sets and the static asset names that go with them, and
 * gives other code a singleton that is found on first use. Each ingredient has raw, cooked and
 * burnt sprite arrays of four slots. Each array has a static name list built by Game.SpriteNames
 * with a count of 4. The two public methods only forward calls: one enables the dustbin's
 * BoxCollider and the other starts the main beverage.
 */
using UnityEngine;

/// <summary>
/// Runs the sandwich kitchen (city 4): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class SandwichKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached instance, set by Awake or, if the getter is used first, by the getter's scene search.
	/// </summary>
	private static SandwichKitchenManager _instance;

	/// <summary>
	/// Returns the cache, or runs FindObjectOfType when the cache is null. A destroyed manager also
	/// compares equal to null in Unity, so it triggers a new search. The search returns null when
	/// no manager is loaded, so callers must allow for null.
	/// </summary>
	public static SandwichKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SandwichKitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Must carry a BoxCollider, because EnableDustBinCollider fetches that component and enables
	/// it.
	/// </summary>
	public GameObject dustbin;
	public BeverageManager mainBeverage;

	/// <summary>
	/// Each field starts with four empty slots for the inspector to fill, in raw, cooked and burnt
	/// sets per ingredient.
	/// </summary>
	public Sprite[] avocadoSpritesBurnt = new Sprite[4];
	public Sprite[] avocadoSpritesCooked = new Sprite[4];
	public Sprite[] avocadoSprites = new Sprite[4];
	public Sprite basePlateSprite;
	public Sprite[] breadSpritesBurnt = new Sprite[4];
	public Sprite[] breadSpritesCooked = new Sprite[4];
	public Sprite[] breadSprites = new Sprite[4];
	public Sprite[] cheeseSpritesBurnt = new Sprite[4];
	public Sprite[] cheeseSpritesCooked = new Sprite[4];
	public Sprite[] cheeseSprites = new Sprite[4];
	public Sprite colaCupShadow;
	public Sprite[] colaDeliverySprite = new Sprite[4];
	public Sprite[] cookiesDeliverySprite = new Sprite[4];
	public Sprite[] downBreadSpritesBurnt = new Sprite[4];
	public Sprite[] downBreadSpritesCooked = new Sprite[4];
	public Sprite[] downBreadSprites = new Sprite[4];
	public Sprite[] grillSprites = new Sprite[4];
	public Sprite[] hamSpritesBurnt = new Sprite[4];
	public Sprite[] hamSpritesCooked = new Sprite[4];
	public Sprite[] hamSprites = new Sprite[4];
	public Sprite[] lettuceSpritesBurnt = new Sprite[4];
	public Sprite[] lettuceSpritesCooked = new Sprite[4];
	public Sprite[] lettuceSprites = new Sprite[4];
	public Sprite[] onionSpritesBurnt = new Sprite[4];
	public Sprite[] onionSpritesCooked = new Sprite[4];
	public Sprite[] onionSprites = new Sprite[4];
	public Sprite[] soupDeliverySprite = new Sprite[4];
	public Sprite[] tomatoSpritesBurnt = new Sprite[4];
	public Sprite[] tomatoSpritesCooked = new Sprite[4];
	public Sprite[] tomatoSprites = new Sprite[4];
	/// <summary>
	/// These arrays are static, so every manager shares them; they are built once when the class is
	/// first used, and each has four entries to match its four-slot sprite array.
	/// </summary>
	public static string[] avocadoSpritesBurntName = Game.SpriteNames("avocadoSpritesBurnt", 4);
	public static string[] avocadoSpritesCookedName = Game.SpriteNames("avocadoSpritesCooked", 4);
	public static string[] avocadoSpritesName = Game.SpriteNames("avocado", 4);
	/// <summary>
	/// The single sprites, the plate and the cup shadow, are named by plain strings rather than by
	/// generated lists.
	/// </summary>
	public static string basePlateSpriteName = "basePlate";
	public static string[] breadSpritesBurntName = Game.SpriteNames("breadSpritesBurnt", 4);
	public static string[] breadSpritesCookedName = Game.SpriteNames("breadSpritesCooked", 4);
	public static string[] breadSpritesName = Game.SpriteNames("bread", 4);
	public static string[] cheeseSpritesBurntName = Game.SpriteNames("cheeseSpritesBurnt", 4);
	public static string[] cheeseSpritesCookedName = Game.SpriteNames("cheeseSpritesCooked", 4);
	public static string[] cheeseSpritesName = Game.SpriteNames("cheese", 4);
	public static string colaCupShadowname = "colaCupShadow";
	public static string[] colaDeliverySpriteName = Game.SpriteNames("colaDelivery", 4);
	public static string[] cookiesDeliverySpriteName = Game.SpriteNames("cookiesDelivery", 4);
	public static string[] downBreadSpritesBurntName = Game.SpriteNames("downBreadSpritesBurnt", 4);
	public static string[] downBreadSpritesCookedName = Game.SpriteNames("downBreadSpritesCooked", 4);
	public static string[] downBreadSpritesName = Game.SpriteNames("downBread", 4);
	public static string[] grillSpritesName = Game.SpriteNames("grill", 4);
	public static string[] hamSpritesBurntName = Game.SpriteNames("hamSpritesBurnt", 4);
	public static string[] hamSpritesCookedName = Game.SpriteNames("hamSpritesCooked", 4);
	public static string[] hamSpritesName = Game.SpriteNames("ham", 4);
	public static string[] lettuceSpritesBurntName = Game.SpriteNames("lettuceSpritesBurnt", 4);
	public static string[] lettuceSpritesCookedName = Game.SpriteNames("lettuceSpritesCooked", 4);
	public static string[] lettuceSpritesName = Game.SpriteNames("lettuce", 4);
	public static string[] onionSpritesBurntName = Game.SpriteNames("onionSpritesBurnt", 4);
	public static string[] onionSpritesCookedName = Game.SpriteNames("onionSpritesCooked", 4);
	public static string[] onionSpritesName = Game.SpriteNames("onion", 4);
	public static string[] soupDeliverySpriteName = Game.SpriteNames("soupDelivery", 4);
	public static string[] tomatoSpritesBurntName = Game.SpriteNames("tomatoSpritesBurnt", 4);
	public static string[] tomatoSpritesCookedName = Game.SpriteNames("tomatoSpritesCooked", 4);
	public static string[] tomatoSpritesName = Game.SpriteNames("tomato", 4);

	/// <summary>
	/// Only the first manager to wake registers itself; a later one leaves the cache pointing at
	/// the earlier instance.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Clears the cache only when this object is the cached one, so the getter searches the scene
	/// again instead of returning a destroyed manager.
	/// </summary>
	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Forwards to the BeverageManager assigned in the inspector; mainBeverage must be set before
	/// this is called.
	/// </summary>
	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}
}
