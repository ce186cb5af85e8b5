using UnityEngine;

/// <summary>
/// Runs the crumpet pan: the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class CrumpetPanmaker : MonoBehaviour
{
	private static CrumpetPanmaker _instance;

	public static CrumpetPanmaker instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<CrumpetPanmaker>();
			}
			return _instance;
		}
	}

	public Sprite[] crumpetPanSprite = new Sprite[4];
	public Sprite[] crumpetSprite = new Sprite[4];
	public static string[] crumpetPanSpriteName = Game.SpriteNames("crumpetPan", 4);
	public static string[] crumpetSpriteName = Game.SpriteNames("crumpet", 4);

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
