using UnityEngine;

/// <summary>
/// Runs the hand-cut chips fryer: the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class HandCutChipsFryer : MonoBehaviour
{
	private static HandCutChipsFryer _instance;

	public static HandCutChipsFryer instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<HandCutChipsFryer>();
			}
			return _instance;
		}
	}

	public Sprite[] deepFryerOffSprite = new Sprite[4];
	public Sprite[] deepFryerOnSprite = new Sprite[4];
	public Sprite[] handCutChipsSprite = new Sprite[4];
	public static string[] deepFryerOffSpriteName = Game.SpriteNames("deepFryerOff", 4);
	public static string[] deepFryerOnSpriteName = Game.SpriteNames("deepFryerOn", 4);
	public static string[] handCutChipsSpriteName = Game.SpriteNames("handCutChips", 4);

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
