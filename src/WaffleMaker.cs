/*
 * Holds the waffle maker's sprite sets behind a singleton that is found lazily. The first instance
 * to wake registers itself. The getter searches the scene when nothing is registered or the
 * registered object was destroyed, and OnDestroy clears the cache only for the registered object.
 * Each sprite array has four slots, and its static name array is built once, at class load, from a
 * stem and the count 4.
 */
using UnityEngine;

/// <summary>
/// Runs the waffle maker: the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class WaffleMaker : MonoBehaviour
{
	private static WaffleMaker _instance;

	public static WaffleMaker instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<WaffleMaker>();
			}
			return _instance;
		}
	}

	public Sprite[] waffleBaseSprite = new Sprite[4];
	public Sprite[] waffleCloseSprite = new Sprite[4];
	public Sprite[] waffleOpenSprite = new Sprite[4];
	public Sprite[] wafflesOverM_PlateSprite = new Sprite[4];
	public Sprite[] wafflesOverSlabSprite = new Sprite[4];
	public static string[] cwafflesOverM_PlateSpriteName = Game.SpriteNames("cwafflesOverM_Plate", 4);
	public static string[] waffleBaseSpriteName = Game.SpriteNames("waffleBase", 4);
	public static string[] waffleCloseSpriteName = Game.SpriteNames("waffleClose", 4);
	public static string[] waffleOpenSpriteName = Game.SpriteNames("waffleOpen", 4);
	public static string[] wafflesOverSlabSpriteName = Game.SpriteNames("wafflesOverSlab", 4);

	private void Awake()
	{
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
}
