using UnityEngine;

/// <summary>
/// Runs the boba steamer: the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class BobaSteamer : MonoBehaviour
{
	private static BobaSteamer _instance;

	public static BobaSteamer instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BobaSteamer>();
			}
			return _instance;
		}
	}

	public Sprite autoCookerbobaSteamerSprite;
	public string autoCookerbobaSteamerSpriteName = "autoCookerbobaSteamer";
	public Sprite bobaPicker;
	public string bobaPickerName = "bobaPicker";
	public string[] bobaSteamerSpriteName = Game.SpriteNames("bobaSteamer", 4);
	public Sprite[] bobaSteamerSprite = new Sprite[4];
	public string[] bobaSteamerSwitchOFFSpriteName = Game.SpriteNames("bobaSteamerSwitchOFF", 4);
	public Sprite[] bobaSteamerSwitchOFFSprite = new Sprite[4];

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
