/*
 * Pairs each Sprite slot of the ice cream kitchen with a static list of bundle names built by
 * Game.SpriteNames. The index of a slot matches the index of its name. The component registers
 * itself as the scene instance in Awake and clears that reference in OnDestroy only if it is still
 * the registered copy. It also holds the dustbin object, whose BoxCollider EnableDustBinCollider
 * switches on.
 */
using UnityEngine;

/// <summary>
/// Runs the ice cream kitchen (city 9): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class IcecreamKitchenManager : MonoBehaviour
{
	private static IcecreamKitchenManager _instance;

	public static IcecreamKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<IcecreamKitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A static flag, so it is shared by every copy and keeps its value across scene loads.
	/// </summary>
	public static bool startCandyFlossMaker;

	public GameObject dustbin;

	/// <summary>
	/// Each array has four slots, and slot i pairs with the name at index i of its matching static
	/// name list.
	/// </summary>
	public Sprite[] IcecreamMakerFourUnlockUpgradeSprite = new Sprite[4];
	public Sprite[] IcecreamMakerThreeUnlockUpgradeSprite = new Sprite[4];
	public Sprite[] IcecreamMakerTwoUnlockUpgradeSprite = new Sprite[4];
	public Sprite[] cakepopDeliverySprite = new Sprite[4];
	public Sprite[] candyFlossConeSprite = new Sprite[4];
	public Sprite[] candyFlossMakerSprite = new Sprite[4];
	/// <summary>
	/// These two are single sprites rather than four-step arrays, and their names carry no index.
	/// </summary>
	public Sprite candyFlossmakerAutocooker;
	public Sprite[] caramelIcecreamSprite = new Sprite[4];
	public Sprite[] chocotaleCandySprite = new Sprite[4];
	public Sprite[] crystalizedFlowerSprite = new Sprite[4];
	public Sprite flossOnConeSprite;
	public Sprite[] forestBerrySmoothieSprite = new Sprite[4];
	public Sprite[] lavenderIcecreamSprite = new Sprite[4];
	public Sprite[] matchaIcecreamSprite = new Sprite[4];
	public Sprite[] overflowIcecreamSprites = new Sprite[4];
	public Sprite[] raspberryIcecreamSprite = new Sprite[4];
	public Sprite[] roseSmoothieSprite = new Sprite[4];
	public Sprite[] smoothiDispneser = new Sprite[4];
	public Sprite[] sourPatchSprite = new Sprite[4];
	public Sprite[] spearmintSmoothieSprite = new Sprite[4];
	public Sprite[] toffeePopcornSprite = new Sprite[4];
	public Sprite[] waferCigarSprite = new Sprite[4];
	/// <summary>
	/// SpriteNames(prefix, 4) yields prefix0 to prefix3. For example, "waferCigar" gives
	/// waferCigar0, waferCigar1, waferCigar2 and waferCigar3. These arrays are static, so they are
	/// built once when the type is first used.
	/// </summary>
	public static string[] IcecreamMakerFourUnlockUpgradeSpriteName = Game.SpriteNames("IcecreamMakerFourUnlockUpgrade", 4);
	public static string[] IcecreamMakerThreeUnlockUpgradeSpriteName = Game.SpriteNames("IcecreamMakerThreeUnlockUpgrade", 4);
	public static string[] IcecreamMakerTwoUnlockUpgradeSpriteName = Game.SpriteNames("IcecreamMakerTwoUnlockUpgrade", 4);
	public static string[] cakepopDeliverySpriteName = Game.SpriteNames("cakepopDelivery", 4);
	public static string[] candyFlossConeSpriteName = Game.SpriteNames("candyFlossCone", 4);
	public static string[] candyFlossMakerSpriteName = Game.SpriteNames("candyFlossMaker", 4);
	/// <summary>
	/// These plain names are used as they stand, without a numeric suffix.
	/// </summary>
	public static string candyFlossmakerAutocookerName = "candyFlossmakerAutocooker";
	public static string[] caramelIcecreamSpriteName = Game.SpriteNames("caramelIcecream", 4);
	public static string[] chocotaleCandySpriteName = Game.SpriteNames("chocotaleCandy", 4);
	public static string[] crystalizedFlowerSpriteName = Game.SpriteNames("crystalizedFlower", 4);
	public static string flossOnConeSpriteName = "flossOnCone";
	public static string[] forestBerrySmoothieSpriteName = Game.SpriteNames("forestBerrySmoothie", 4);
	public static string[] lavenderIcecreamSpriteName = Game.SpriteNames("lavenderIcecream", 4);
	public static string[] matchaIcecreamSpriteName = Game.SpriteNames("matchaIcecream", 4);
	public static string[] overflowIcecreamSpriteName = Game.SpriteNames("overflowIcecream", 4);
	public static string[] raspberryIcecreamSpriteName = Game.SpriteNames("raspberryIcecream", 4);
	public static string[] roseSmoothieSpriteName = Game.SpriteNames("roseSmoothie", 4);
	/// <summary>
	/// This name drops the SpriteName suffix the others carry, following its field; its keys are
	/// still smoothiDispneser0 to smoothiDispneser3.
	/// </summary>
	public static string[] smoothiDispneserName = Game.SpriteNames("smoothiDispneser", 4);
	public static string[] sourPatchSpriteName = Game.SpriteNames("sourPatch", 4);
	public static string[] spearmintSmoothieSpriteName = Game.SpriteNames("spearmintSmoothie", 4);
	public static string[] toffeePopcornSpriteName = Game.SpriteNames("toffeePopcorn", 4);
	public static string[] waferCigarSpriteName = Game.SpriteNames("waferCigar", 4);

	/// <summary>
	/// Only the first copy becomes instance. Before any Awake has run, the getter's
	/// FindObjectOfType finds one in the scene.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Only the registered copy clears the reference, so destroying a second copy never unregisters
	/// the first.
	/// </summary>
	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	/// <summary>
	/// This needs dustbin assigned with a BoxCollider on it; otherwise the line throws.
	/// </summary>
	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}
}
