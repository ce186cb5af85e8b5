/*
 * Scene singleton for the tapas kitchen. It holds the dustbin, four fresca drink stations, the
 * croquette fryer and four frying pan recipe tables, plus sprite slots of four entries each. The
 * sprite name arrays are static: they are built once when the class is first used and shared by
 * every instance, while the Sprite arrays belong to the scene object. Awake registers the first
 * instance, OnDestroy releases it, and the getter falls back to FindObjectOfType.
 */
using UnityEngine;

/// <summary>
/// Runs the tapas kitchen (city 13): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class TapasKitchenManager : MonoBehaviour
{
	private static TapasKitchenManager _instance;

	public static TapasKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<TapasKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager cucumberFrescaManager;
	public BeverageManager pineappleFrescaManager;
	public BeverageManager tamarindFrescaManager;
	public BeverageManager watermelonFrescaManager;
	public PotatoWedgesManager croquetteFyerManager;
	public FryingPanCombination[] fryingPanCalamariCombination;
	public FryingPanCombination[] fryingPanChickenChorizoCombination;
	public FryingPanCombination[] fryingPanPadronPepperCombination;
	public FryingPanCombination[] fryingPanPatatasBravasCombination;

	/// <summary>
	/// Sprite arrays and name arrays pair by prefix and index, four entries each; e.g.
	/// chorizoSprites[2] goes with chorizoSpritesNames[2], and WatermelonFreskaDispenserSprite goes
	/// with WatermelonDispenserSpriteName.
	/// </summary>
	public Sprite[] WatermelonFreskaDispenserSprite = new Sprite[4];
	public Sprite[] bechamelSauceSprites = new Sprite[4];
	public Sprite[] calamariSprites = new Sprite[4];
	public Sprite[] chilliAioliSprites = new Sprite[4];
	public Sprite[] chorizoSprites = new Sprite[4];
	public Sprite[] croquetteSprites = new Sprite[4];
	public Sprite[] cucumberFreskaDispenserSprite = new Sprite[4];
	public Sprite[] foodWarmerSprites = new Sprite[4];
	public Sprite[] fryingPanSprites = new Sprite[4];
	public Sprite[] lemonSliceSprites = new Sprite[4];
	public Sprite[] marinatedOliveSprites = new Sprite[4];
	public Sprite[] padronPepperSprites = new Sprite[4];
	public Sprite[] patatasBravasSprites = new Sprite[4];
	public Sprite[] pineappleFreskaDispenserSprite = new Sprite[4];
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] plateSpritesLeft = new Sprite[4];
	public Sprite[] tamarindFreskaDispenserSprite = new Sprite[4];
	public Sprite[] tresLechesCakeDeliverySprite = new Sprite[4];
	/// <summary>
	/// Unity does not serialize static fields, so these names cannot be changed in the inspector
	/// and stay as built here.
	/// </summary>
	public static string[] WatermelonDispenserSpriteName = Game.SpriteNames("WatermelonDispenser", 4);
	public static string[] bechamelSauceSpritesNames = Game.SpriteNames("bechamelSauce", 4);
	public static string[] calamariSpritesNames = Game.SpriteNames("calamari", 4);
	public static string[] chilliAioliSpritesNames = Game.SpriteNames("chilliAioli", 4);
	public static string[] chorizoSpritesNames = Game.SpriteNames("chorizo", 4);
	public static string[] croquetteSpritesNames = Game.SpriteNames("croquette", 4);
	public static string[] cucumberFreskaDispenserSpriteName = Game.SpriteNames("cucumberFreskaDispenser", 4);
	public static string[] foodWarmerSpritesNames = Game.SpriteNames("foodWarmer", 4);
	public static string[] fryingPanSpritesNames = Game.SpriteNames("fryingPan", 4);
	public static string[] lemonSliceSpritesNames = Game.SpriteNames("lemonSlice", 4);
	public static string[] marinatedOliveSpritesNames = Game.SpriteNames("marinatedOlive", 4);
	public static string[] padronPepperSpritesNames = Game.SpriteNames("padronPepper", 4);
	public static string[] patatasBravasSpritesNames = Game.SpriteNames("patatasBravas", 4);
	public static string[] pineappleFreskaDispenserSpriteName = Game.SpriteNames("pineappleFreskaDispenser", 4);
	public static string[] plateSpritesLeftNames = Game.SpriteNames("plateSpritesLeft", 4);
	public static string[] plateSpritesNames = Game.SpriteNames("plate", 4);
	public static string[] tamarindFreskaDispenserSpriteName = Game.SpriteNames("tamarindFreskaDispenser", 4);
	public static string[] tresLechesCakeDeliverySpriteNames = Game.SpriteNames("tresLechesCakeDelivery", 4);
	public static string[] tresLechesCakeSpriteName = Game.SpriteNames("tresLechesCake", 4);

	private void Awake()
	{
		if (_instance == null)
		{
			// Only the first instance registers; a later one is left in place but unregistered.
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
		// Requires a BoxCollider on dustbin.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		// Starts all four frescas in this order; an unassigned station throws and the stations
		// after it do not start.
		cucumberFrescaManager.StartPreparing();
		pineappleFrescaManager.StartPreparing();
		tamarindFrescaManager.StartPreparing();
		watermelonFrescaManager.StartPreparing();
	}
}
