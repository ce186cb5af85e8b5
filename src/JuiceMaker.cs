using UnityEngine;

/// <summary>
/// Runs the juice maker: the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class JuiceMaker : MonoBehaviour
{
	private static JuiceMaker _instance;

	public static JuiceMaker instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<JuiceMaker>();
			}
			return _instance;
		}
	}

	public string[] juicemakerEmptySpriteName = Game.SpriteNames("juicemakerEmpty", 4);
	public Sprite[] juicemakerEmptySprite = new Sprite[4];
	public string[] juicemakerFillSpriteName = Game.SpriteNames("juicemakerFill", 4);
	public Sprite[] juicemakerFillSprite = new Sprite[4];
	public string[] juicemakerbaseSpriteName = Game.SpriteNames("juicemakerbase", 4);
	public Sprite[] juicemakerbaseSprite = new Sprite[4];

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
