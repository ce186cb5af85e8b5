/*
 * Exposes one kitchen's dustbin, main beverage and frying-pan combinations through a scene-wide
 * instance, and holds pairs of sprite-name arrays and Sprite arrays for its dishes and props. Each
 * name array is built with the same count of 12 that sizes its Sprite array, so the pair lines up
 * by index. The two shadow sprites each have a single name string.
 */
using UnityEngine;

/// <summary>
/// Runs the Tex-Mex kitchen (city 2): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class MaxiconKitchenManager : MonoBehaviour
{
	private static MaxiconKitchenManager _instance;

	public static MaxiconKitchenManager instance
	{
		get
		{
			// Falls back to a scene search when read before Awake or after destruction, and yields
			// null if none is active.
			if (_instance == null)
			{
				_instance = FindObjectOfType<MaxiconKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	public FryingPanCombination[] fryingPanChickenChimichangaCombination;
	public FryingPanCombination[] fryingPanChickenSteakCombination;
	public FryingPanCombination[] fryingPanQuesadillaCombination;

	/// <summary>
	/// These initializers only shape new components; values serialized in the scene replace them,
	/// so changing a count here leaves saved arrays at their old size.
	/// </summary>
	public string[] chickensteakSpritesNames = Game.SpriteNames("chickensteak", 12);
	public Sprite[] chickensteakSprites = new Sprite[12];
	public string[] chimichangaSpritesNames = Game.SpriteNames("chimichanga", 12);
	public Sprite[] chimichangaSprites = new Sprite[12];
	public string[] churrosDeliverySpriteNames = Game.SpriteNames("churrosDelivery", 12);
	public Sprite[] churrosDeliverySprite = new Sprite[12];
	public Sprite churrosShadowSprites;
	public string churrosShadowSpritesName = "churrosShadow";
	public string[] cornDelivarySpriteNames = Game.SpriteNames("cornDelivary", 12);
	public Sprite[] cornDelivarySprite = new Sprite[12];
	public string[] foodWarmerSpritesNames = Game.SpriteNames("foodWarmer", 12);
	public Sprite[] foodWarmerSprites = new Sprite[12];
	public string[] fryingPanSpritesNames = Game.SpriteNames("fryingPan", 12);
	public Sprite[] fryingPanSprites = new Sprite[12];
	public string[] plateSpritesNames = Game.SpriteNames("plate", 12);
	public Sprite[] plateSprites = new Sprite[12];
	public string[] quesadillaSpritesNames = Game.SpriteNames("quesadilla", 12);
	public Sprite[] quesadillaSprites = new Sprite[12];
	public string[] riceSpritesNames = Game.SpriteNames("rice", 12);
	public Sprite[] riceSprites = new Sprite[12];
	public string[] saladSpritesNames = Game.SpriteNames("salad", 12);
	public Sprite[] saladSprites = new Sprite[12];
	public Sprite shadowGlassSprites;
	public string shadowGlassSpritesName = "shadowGlass";
	public string[] smoothieDeliverySpriteNames = Game.SpriteNames("smoothieDelivery", 12);
	public Sprite[] smoothieDeliverySprite = new Sprite[12];
	public string[] sourcreamSpritesNames = Game.SpriteNames("sourcream", 12);
	public Sprite[] sourcreamSprites = new Sprite[12];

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
		mainBeverage.StartPreparing();
	}
}
