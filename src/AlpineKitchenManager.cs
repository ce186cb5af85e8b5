/*
 * Holds the kitchen's art and a lazily found singleton: inspector-filled sprite arrays of four
 * slots each, static tables of matching sprite names built from Game.SpriteNames, two frying pan
 * combination sets and a dustbin whose collider can be switched back on.
 */
using UnityEngine;

/// <summary>
/// Runs the alpine kitchen (city 12): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class AlpineKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached by Awake, cleared by OnDestroy and refilled on demand by the instance property.
	/// </summary>
	private static AlpineKitchenManager _instance;

	public static AlpineKitchenManager instance
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed object as null, so a stale
			// reference triggers a fresh scene search; if no active manager exists the property
			// returns null.
			if (_instance == null)
			{
				_instance = FindObjectOfType<AlpineKitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Sausages the auto cooker makes per round.
	/// </summary>
	public static int targetSausageMaker;

	public GameObject dustbin;
	public FryingPanCombination[] fryingPanRostiCombination;
	public FryingPanCombination[] fryingPanSausageCombination;

	/// <summary>
	/// Each array defaults to four slots to match the four names in its name table below; the
	/// inspector's serialized values replace these defaults when the object loads.
	/// </summary>
	public Sprite[] blackForestDeliverySprite = new Sprite[4];
	public Sprite[] cheeseDeliverySprite = new Sprite[4];
	public Sprite[] cheeseSprite = new Sprite[4];
	public Sprite[] chocolateFondueDeliverySprite = new Sprite[4];
	public Sprite[] currySauceDeliverySprite = new Sprite[4];
	public Sprite[] currySauceOnTraySprite = new Sprite[4];
	public Sprite[] currySauceSprite = new Sprite[4];
	/// <summary>
	/// The fondue plate and potato-skins plate each use one sprite and so one plain name, not a
	/// four-entry table.
	/// </summary>
	public Sprite fonduePlateSprite;
	public Sprite[] fondueSprite = new Sprite[4];
	public Sprite[] fryingPanSprites = new Sprite[4];
	public Sprite[] ketchupDeliverySprite = new Sprite[4];
	public Sprite[] ketchupOnTraySprite = new Sprite[4];
	public Sprite[] ketchupSprite = new Sprite[4];
	public Sprite[] mustardSauceDeliverySprite = new Sprite[4];
	public Sprite[] mustardSauceOnTraySprite = new Sprite[4];
	public Sprite[] mustardSprite = new Sprite[4];
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] plateStackSprite = new Sprite[4];
	public Sprite[] potatoDeliverySprites = new Sprite[4];
	public Sprite potatoSkinsPlateSprite;
	public Sprite[] potatoSkinsSprite = new Sprite[4];
	public Sprite[] pretzelBunBottomDeliverySprite = new Sprite[4];
	public Sprite[] pretzelBunBottomSprite = new Sprite[4];
	public Sprite[] pretzelBunTopDeliverySprite = new Sprite[4];
	public Sprite[] pretzelBunTopSprite = new Sprite[4];
	public Sprite[] rostiDeliverySprite = new Sprite[4];
	public Sprite[] rostiPanSprite = new Sprite[4];
	public Sprite[] rostiPanSprites = new Sprite[4];
	public Sprite[] rostiSprite = new Sprite[4];
	public Sprite[] sauerkrautDeliverySprite = new Sprite[4];
	public Sprite[] sauerkrautSpoonDeliverySprite = new Sprite[4];
	public Sprite[] sauerkrautSprite = new Sprite[4];
	public Sprite[] sausageMakerSprite = new Sprite[4];
	public Sprite[] sausagePanSprite = new Sprite[4];
	public Sprite[] sausageRawSprite = new Sprite[4];
	public Sprite[] sausageSprite = new Sprite[4];
	public Sprite[] schorleSprite = new Sprite[4];
	public Sprite[] susageDeliverySprite = new Sprite[4];
	public Sprite[] tableTopSprite = new Sprite[4];
	/// <summary>
	/// These tables are built once, in declaration order, when the class is first used; each asks
	/// Game.SpriteNames for four names from one base name, one per slot of the four-slot sprite
	/// arrays.
	/// </summary>
	public static string[] blackForestCakeSpriteName = Game.SpriteNames("blackForestCake", 4);
	public static string[] blackForestDeliverySpriteName = Game.SpriteNames("blackForestDelivery", 4);
	public static string[] cheeseDeliverySpriteName = Game.SpriteNames("cheeseDelivery", 4);
	public static string[] cheeseSpriteName = Game.SpriteNames("cheese", 4);
	public static string[] chocolateFondueDeliverySpriteName = Game.SpriteNames("chocolateFondueDelivery", 4);
	public static string[] currySauceDeliverySpriteName = Game.SpriteNames("currySauceDelivery", 4);
	public static string[] currySauceOnTraySpriteName = Game.SpriteNames("currySauceOnTray", 4);
	public static string[] currySauceSpriteName = Game.SpriteNames("currySauce", 4);
	public static string fonduePlateSpriteName = "fonduePlate";
	public static string[] fondueSpriteName = Game.SpriteNames("fondue", 4);
	public static string[] fryingPanSpritesName = Game.SpriteNames("fryingPan", 4);
	public static string[] ketchupDeliverySpriteName = Game.SpriteNames("ketchupDelivery", 4);
	public static string[] ketchupOnTraySpriteName = Game.SpriteNames("ketchupOnTray", 4);
	public static string[] ketchupSpriteName = Game.SpriteNames("ketchup", 4);
	public static string[] mustardSauceDeliverySpriteName = Game.SpriteNames("mustardSauceDelivery", 4);
	public static string[] mustardSauceOnTraySpriteName = Game.SpriteNames("mustardSauceOnTray", 4);
	public static string[] mustardSpriteName = Game.SpriteNames("mustard", 4);
	public static string[] plateSpritesName = Game.SpriteNames("plate", 4);
	public static string[] plateStackSpriteName = Game.SpriteNames("plateStack", 4);
	public static string[] potatoDeliverySpritesName = Game.SpriteNames("potatoDelivery", 4);
	public static string potatoSkinsPlateSpriteName = "potatoSkinsPlate";
	public static string[] potatoSkinsSpriteName = Game.SpriteNames("potatoSkins", 4);
	public static string[] pretzelBunBottomDeliverySpriteName = Game.SpriteNames("pretzelBunBottomDelivery", 4);
	public static string[] pretzelBunBottomSpriteName = Game.SpriteNames("pretzelBunBottom", 4);
	public static string[] pretzelBunTopDeliverySpriteName = Game.SpriteNames("pretzelBunTopDelivery", 4);
	public static string[] pretzelBunTopSpriteName = Game.SpriteNames("pretzelBunTop", 4);
	public static string[] rostiDeliverySpriteName = Game.SpriteNames("rostiDelivery", 4);
	public static string[] rostiPanSpriteName = Game.SpriteNames("rostiPan", 4);
	public static string[] rostiPanSpritesName = Game.SpriteNames("rostiPan", 4);
	public static string[] rostiSpriteName = Game.SpriteNames("rosti", 4);
	public static string[] sauerkrautDeliverySpriteName = Game.SpriteNames("sauerkrautDelivery", 4);
	public static string[] sauerkrautSpoonDeliverySpriteName = Game.SpriteNames("sauerkrautSpoonDelivery", 4);
	public static string[] sauerkrautSpriteName = Game.SpriteNames("sauerkraut", 4);
	public static string[] sausageMakerSpriteName = Game.SpriteNames("sausageMaker", 4);
	public static string[] sausagePanSpriteName = Game.SpriteNames("sausagePan", 4);
	public static string[] sausageRawSpriteName = Game.SpriteNames("sausageRaw", 4);
	public static string[] sausageSpriteName = Game.SpriteNames("sausage", 4);
	public static string[] schorleSpriteName = Game.SpriteNames("schorle", 4);
	public static string[] susageDeliverySpriteName = Game.SpriteNames("susageDelivery", 4);
	public static string[] tableTopSpriteName = Game.SpriteNames("tableTop", 4);

	/// <summary>
	/// Only the first copy to wake is stored in _instance; later copies leave the stored reference
	/// unchanged.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Clears the cache only when it points at this object, so destroying another copy doesn't drop
	/// the live one; after clearing, the next instance access searches the scene again.
	/// </summary>
	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	/// <summary>
	/// GetComponent takes the first BoxCollider on the dustbin object, and the call fails if that
	/// object has none.
	/// </summary>
	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}
}
