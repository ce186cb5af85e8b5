/*
 * Holds the bubble tea kitchen's references and its sprite tables, and runs its automatic boba
 * steamer. Each four-level sprite array sits next to a name table built per instance. A static
 * target count, set elsewhere, decides how many boba batch objects are put on an endless cook
 * cycle when StartAutomaticallyBobaSteamer is called. The singleton is found when first needed,
 * claimed in Awake only if it is free, and released in OnDestroy only by its owner.
 */
using UnityEngine;

/// <summary>
/// Runs the bubble tea kitchen (city 10): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class BubbleTeaKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Cached singleton, filled by Awake or by the getter's scene search.
	/// </summary>
	private static BubbleTeaKitchenManager _instance;

	public static BubbleTeaKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				// The search repeats on each read while nothing is cached, and yields null if the
				// scene has no such manager.
				_instance = FindObjectOfType<BubbleTeaKitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Batches of boba the automatic steamer keeps ready.
	/// </summary>
	public static int targetBobaSteamer;

	public GameObject dustbin;
	public GameObject pretzelOvenMaker;
	/// <summary>
	/// Batch objects in steamer order; only the first targetBobaSteamer of them are cycled.
	/// </summary>
	public GameObject[] bobaBatches;
	/// <summary>
	/// Seconds each batch stays switched off before it reappears as ready.
	/// </summary>
	public float bobaSteamTime = 4f;

	/// <summary>
	/// Per-instance name tables, four names each, beside sprite arrays of four levels.
	/// </summary>
	public string[] balloonDeliverSpriteName = Game.SpriteNames("balloonDeliver", 4);
	public Sprite[] balloonDeliverSprite = new Sprite[4];
	public Sprite[] blueberry_BlackberryJuiceSprite = new Sprite[4];
	public string[] blueberry_BlackberryJuiceSpriteName = Game.SpriteNames("blueberry_BlackberryJuice", 4);
	public string[] blueberry_BlackberryTeaSpriteName = Game.SpriteNames("blueberry_BlackberryTea", 4);
	public Sprite[] blueberry_BlackberryTeaSprite = new Sprite[4];
	public string[] bobaWithTeaSpriteName = Game.SpriteNames("bobaWithTea", 4);
	public Sprite[] bobaWithTeaSprite = new Sprite[4];
	public string[] coconut_VanilaSpriteJuiceSpriteName = Game.SpriteNames("coconut_VanilaSpriteJuice", 4);
	public Sprite[] coconut_VanilaSpriteJuiceSprite = new Sprite[4];
	public string[] coconut_VanilaSpriteTeaSpriteName = Game.SpriteNames("coconut_VanilaSpriteTea", 4);
	public Sprite[] coconut_VanilaSpriteTeaSprite = new Sprite[4];
	public string[] cupsDeliverSpriteName = Game.SpriteNames("cupsDeliver", 4);
	public Sprite[] cupsDeliverSprite = new Sprite[4];
	public Sprite[] fortuneCakeDeliverySprite = new Sprite[4];
	public string[] fortuneCakeDeliverySpriteName = Game.SpriteNames("fortuneCakeDelivery", 4);
	public string[] fruitgarnishWithTeaSpriteName = Game.SpriteNames("fruitgarnishWithTea", 4);
	public Sprite[] fruitgarnishWithTeaSprite = new Sprite[4];
	public string[] glassEmptySpriteName = Game.SpriteNames("glassEmpty", 4);
	public Sprite[] glassEmptySprite = new Sprite[4];
	public string[] glassfilledSpriteName = Game.SpriteNames("glassfilled", 4);
	public Sprite[] glassfilledSprite = new Sprite[4];
	public string[] lime_MatchaSpriteJuiceSpriteName = Game.SpriteNames("lime_MatchaSpriteJuice", 4);
	public Sprite[] lime_MatchaSpriteJuiceSprite = new Sprite[4];
	public string[] lime_MatchaSpriteTeaSpriteName = Game.SpriteNames("lime_MatchaSpriteTea", 4);
	public Sprite[] lime_MatchaSpriteTeaSprite = new Sprite[4];
	public string[] lolipopDeliverySpriteName = Game.SpriteNames("lolipopDelivery", 4);
	public Sprite[] lolipopDeliverySprite = new Sprite[4];
	public string[] mango_PassionFruitSpriteJuiceSpriteName = Game.SpriteNames("mango_PassionFruitSpriteJuice", 4);
	public Sprite[] mango_PassionFruitSpriteJuiceSprite = new Sprite[4];
	public string[] mango_PassionFruitSpriteTeaSpriteName = Game.SpriteNames("mango_PassionFruitSpriteTea", 4);
	public Sprite[] mango_PassionFruitSpriteTeaSprite = new Sprite[4];
	public string[] popcornDeliverySpriteName = Game.SpriteNames("popcornDelivery", 4);
	public Sprite[] popcornDeliverySprite = new Sprite[4];
	public string[] strawberry_RaspberrySpriteJuiceSpriteName = Game.SpriteNames("strawberry_RaspberrySpriteJuice", 4);
	public Sprite[] strawberry_RaspberrySpriteJuiceSprite = new Sprite[4];
	public string[] strawberry_RaspberrySpriteTeaSpriteName = Game.SpriteNames("strawberry_RaspberrySpriteTea", 4);
	public Sprite[] strawberry_RaspberrySpriteTeaSprite = new Sprite[4];
	public string[] taro_LavenderSpriteJuiceSpriteName = Game.SpriteNames("taro_LavenderSpriteJuice", 4);
	public Sprite[] taro_LavenderSpriteJuiceSprite = new Sprite[4];
	public string[] taro_LavenderSpriteTeaSpriteName = Game.SpriteNames("taro_LavenderSpriteTea", 4);
	public Sprite[] taro_LavenderSpriteTeaSprite = new Sprite[4];
	public string[] whippedCreamWithTeaSpriteName = Game.SpriteNames("whippedCreamWithTea", 4);
	public Sprite[] whippedCreamWithTeaSprite = new Sprite[4];

	private void Awake()
	{
		if (_instance == null)
		{
			// A manager that wakes later leaves an existing cache alone.
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		if (_instance == this)
		{
			// Clears only its own entry, so destroying a duplicate keeps the live manager
			// reachable.
			_instance = null;
		}
	}

	public void EnableDustBinCollider()
	{
		// Needs a BoxCollider on the dustbin; GetComponent returns null without one.
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartAutomaticallyBobaSteamer()
	{
		// Runs to the smaller of the target and the array length; a target of 3 with two batches
		// starts two loops, and a target of 0 starts none. Each call adds new loops and keeps no
		// record of the ones already running.
		for (int i = 0; i < targetBobaSteamer && i < bobaBatches.Length; i++)
		{
			// Cook hides the batch, waits bobaSteamTime seconds, shows it, then waits until
			// something hides it again before repeating.
			StartCoroutine(AutoCookerManager.Cook(bobaBatches[i], bobaSteamTime));
		}
	}
}
