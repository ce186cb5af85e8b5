using UnityEngine;

/// <summary>
/// Runs the pretzel oven: the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class PretzelOvenMaker : MonoBehaviour
{
	private static PretzelOvenMaker _instance;

	public static PretzelOvenMaker instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PretzelOvenMaker>();
			}
			return _instance;
		}
	}

	public string[] pretzelSpriteName = Game.SpriteNames("pretzel", 4);
	public Sprite[] pretzelSprite = new Sprite[4];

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
