/*
 * Keeps a scene singleton: Awake registers the first instance, OnDestroy clears the registration
 * only when it is that instance, and the getter searches the scene when none is registered. Each
 * four-entry sprite array is paired with a static name array that Game.SpriteNames builds with the
 * same count of four. Each single shadow sprite is paired with a single static name. The two
 * public methods turn on the dustbin's box collider and start the main beverage.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs the fish and chips kitchen (city 11): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class FishAndChipsKitchenManager : MonoBehaviour
{
	private static FishAndChipsKitchenManager _instance;

	public static FishAndChipsKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<FishAndChipsKitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Each batter entry pairs sprite names with sprites, once for batter alone and once for batter
	/// with cod.
	/// </summary>
	[Serializable]
	public class BeerBatter
	{
		public string[] beerbatterSpriteName;
		public Sprite[] beerbatterSprite;
		public string[] beerbatterSpriteWithCodName;
		public Sprite[] beerbatterSpriteWithCod;
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	public BeerBatter[] beerbatter;
	/// <summary>
	/// Per-dish pan sprite sets, each with its own names, as FryingPanCombination holds them.
	/// </summary>
	public FryingPanCombination[] fryingPanCodCombination;

	public Sprite CodOnPlateShadow;
	public Sprite cherryTartShadow;
	public Sprite[] cherryTratDeliverySprite = new Sprite[4];
	public Sprite[] ciderDeliverySprites = new Sprite[4];
	public Sprite ciderShadow;
	public Sprite ciderShadowCallout;
	public Sprite[] codCookedSprites = new Sprite[4];
	public Sprite crumpetShadow;
	public Sprite[] fryingPanSprites = new Sprite[4];
	public Sprite[] ketchupDeliverySprite = new Sprite[4];
	public Sprite[] ketchupSprite = new Sprite[4];
	public Sprite[] mushyBeansDeliverySprites = new Sprite[4];
	public Sprite[] mustaredDeliverySprites = new Sprite[4];
	public Sprite[] mustaredSprites = new Sprite[4];
	public Sprite[] plateSprites = new Sprite[4];
	/// <summary>
	/// Static, so the names are shared by every instance and exist before any scene object loads.
	/// </summary>
	public static string cherryTartShadowName = "cherryTartShadow";
	public static string[] cherryTratDeliverySpriteName = Game.SpriteNames("cherryTratDelivery", 4);
	public static string[] ciderDeliverySpritesName = Game.SpriteNames("ciderDelivery", 4);
	public static string ciderShadowName = "ciderShadow";
	public static string ciderShadowNameCallout = "ciderShadowNameCallout";
	public static string[] codCookedSpritesName = Game.SpriteNames("codCooked", 4);
	public static string codOnPlateShadowName = "codOnPlateShadow";
	public static string crumpetShadowName = "crumpetShadow";
	public static string[] fryingPanSpritesName = Game.SpriteNames("fryingPan", 4);
	public static string[] ketchupDeliverySpriteName = Game.SpriteNames("ketchupDelivery", 4);
	public static string[] ketchupSpriteName = Game.SpriteNames("ketchup", 4);
	public static string[] mushyBeansDeliverySpritesName = Game.SpriteNames("mushyBeansDelivery", 4);
	public static string[] mustaredDeliverySpritesName = Game.SpriteNames("mustaredDelivery", 4);
	public static string[] mustaredSpritesName = Game.SpriteNames("mustared", 4);
	public static string[] plateSpritesName = Game.SpriteNames("plate", 4);

	private void Awake()
	{
		// A later copy does not replace the registered instance.
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		// Destroying a copy that is not registered leaves the registered instance in place.
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		// Throws if the dustbin has no BoxCollider component.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}
}
