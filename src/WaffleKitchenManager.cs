/*
 * Holds the waffle kitchen's scene references and sprite sets, and the rest of the game reaches
 * them through a singleton that is found lazily. Each sprite field that varies has four slots. Its
 * static name array is built once, at class load, from the same stem and the count 4. The dustbin
 * and main beverage are assigned in the Inspector. The two public methods only forward to them, so
 * those references must be set before either method is called.
 */
using UnityEngine;

/// <summary>
/// Runs the waffle kitchen (city 8): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class WaffleKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. The first Awake sets it, or else the getter's scene search does.
	/// </summary>
	private static WaffleKitchenManager _instance;

	public static WaffleKitchenManager instance
	{
		get
		{
			// A destroyed object also counts as null here, because Unity overloads ==. Until a
			// WaffleKitchenManager is loaded, the search runs again on every read and the getter
			// returns null.
			if (_instance == null)
			{
				_instance = FindObjectOfType<WaffleKitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// This object must carry a BoxCollider, or EnableDustBinCollider throws.
	/// </summary>
	public GameObject dustbin;
	public BeverageManager mainBeverage;

	/// <summary>
	/// Each array has four slots, matching the count given to Game.SpriteNames for the name array
	/// with the same stem below. For example, bananaSprite goes with bananaSpriteName, which is
	/// built from "banana".
	/// </summary>
	public Sprite[] bananaOverPlateSprite = new Sprite[4];
	public Sprite[] bananaSprite = new Sprite[4];
	public Sprite[] blackberryOverPlateSprite = new Sprite[4];
	public Sprite[] blackberrySprite = new Sprite[4];
	public Sprite[] blueberrySyrupPickerSprite = new Sprite[4];
	public Sprite[] blueberrySyrupSpriteOnIcecream = new Sprite[4];
	public Sprite[] blueberrySyrupSpriteOnWaffle = new Sprite[4];
	public Sprite[] chocolateDeliverySprite = new Sprite[4];
	public Sprite[] chocolateSyrupPickerSprite = new Sprite[4];
	public Sprite[] chocolateSyrupSpriteOnWaffle = new Sprite[4];
	public Sprite[] chocolateSyrupSpriteOniceceam = new Sprite[4];
	public Sprite[] cupCakeDeliverySprite = new Sprite[4];
	public Sprite[] icecreamSprite = new Sprite[4];
	public Sprite[] mappleSyrupPickerSprite = new Sprite[4];
	public Sprite[] mappleSyrupSpriteOnIcecream = new Sprite[4];
	public Sprite[] mappleSyrupSpriteOnWaffle = new Sprite[4];
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] redVelvetChocolateDeliverySprite = new Sprite[4];
	public Sprite[] storageBaseSprite = new Sprite[4];
	public Sprite[] storageTopSprite = new Sprite[4];
	public Sprite[] strawberryOverPlateSprite = new Sprite[4];
	public Sprite[] strawberrySprite = new Sprite[4];
	public Sprite[] strawberrySyrupPickerSprite = new Sprite[4];
	public Sprite[] strawberrySyrupSpriteOnIcecream = new Sprite[4];
	public Sprite[] strawberrySyrupSpriteOnWaffle = new Sprite[4];
	public Sprite[] vanilaDeliverySprite = new Sprite[4];
	public Sprite wafflecupcakeShadow;
	public Sprite wafflegalassShade;
	/// <summary>
	/// These name arrays are static, so they are built once when the class first loads and every
	/// instance shares them. Changing an entry changes the name every kitchen uses.
	/// </summary>
	public static string[] bananaOverPlateSpriteName = Game.SpriteNames("bananaOverPlate", 4);
	public static string[] bananaSpriteName = Game.SpriteNames("banana", 4);
	public static string[] blackberryOverPlateSpriteName = Game.SpriteNames("blackberryOverPlate", 4);
	public static string[] blackberrySpriteName = Game.SpriteNames("blackberry", 4);
	public static string[] blueberrySyrupPickerSpriteName = Game.SpriteNames("blueberrySyrupPicker", 4);
	public static string[] blueberrySyrupSpriteOnIcecreamName = Game.SpriteNames("blueberrySyrupSpriteOnIcecream", 4);
	public static string[] blueberrySyrupSpriteOnWaffleName = Game.SpriteNames("blueberrySyrupSpriteOnWaffle", 4);
	public static string[] chocolateDeliverySpriteName = Game.SpriteNames("chocolateDelivery", 4);
	public static string[] chocolateSyrupPickerSpriteName = Game.SpriteNames("chocolateSyrupPicker", 4);
	public static string[] chocolateSyrupSpriteOnWaffleName = Game.SpriteNames("chocolateSyrupSpriteOnWaffle", 4);
	public static string[] chocolateSyrupSpriteOniceceamName = Game.SpriteNames("chocolateSyrupSpriteOniceceam", 4);
	public static string[] cupCakeDeliverySpriteName = Game.SpriteNames("cupCakeDelivery", 4);
	/// <summary>
	/// These two shadow names are single strings rather than arrays, as are the two single sprites
	/// above.
	/// </summary>
	public static string cupcakeShadow = "cupcakeShadow";
	public static string galassShade = "galassShade";
	public static string[] icecreamSpriteName = Game.SpriteNames("icecream", 4);
	public static string[] mappleSyrupPickerSpriteName = Game.SpriteNames("mappleSyrupPicker", 4);
	public static string[] mappleSyrupSpriteOnIcecreamName = Game.SpriteNames("mappleSyrupSpriteOnIcecream", 4);
	public static string[] mappleSyrupSpriteOnWaffleName = Game.SpriteNames("mappleSyrupSpriteOnWaffle", 4);
	public static string[] plateSpritesName = Game.SpriteNames("plate", 4);
	public static string[] redVelvetChocolateDeliverySpriteName = Game.SpriteNames("redVelvetChocolateDelivery", 4);
	public static string[] storageBaseSpriteName = Game.SpriteNames("storageBase", 4);
	public static string[] storageTopSpriteName = Game.SpriteNames("storageTop", 4);
	public static string[] strawberryOverPlateSpriteName = Game.SpriteNames("strawberryOverPlate", 4);
	public static string[] strawberrySpriteName = Game.SpriteNames("strawberry", 4);
	public static string[] strawberrySyrupPickerSpriteName = Game.SpriteNames("strawberrySyrupPicker", 4);
	public static string[] strawberrySyrupSpriteOnIcecreamName = Game.SpriteNames("strawberrySyrupSpriteOnIcecream", 4);
	public static string[] strawberrySyrupSpriteOnWaffleName = Game.SpriteNames("strawberrySyrupSpriteOnWaffle", 4);
	public static string[] vanilaDeliverySpriteName = Game.SpriteNames("vanilaDelivery", 4);

	/// <summary>
	/// Keeps the first instance that registers. A second manager in the scene does not replace it
	/// and is not destroyed, so instance goes on pointing at the first.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Clears the cache only when this object owns it, so destroying a duplicate leaves the live
	/// instance in place. Once the cache is cleared, the getter searches the scene again.
	/// </summary>
	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	/// <summary>
	/// Needs dustbin assigned and holding a BoxCollider. Otherwise GetComponent gives null and
	/// setting enabled throws.
	/// </summary>
	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Forwards to the assigned BeverageManager. If mainBeverage is unset, the call throws.
	/// </summary>
	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}
}
