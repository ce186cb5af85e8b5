using UnityEngine;

/// <summary>
/// Runs the BBQ kitchen (city 6): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class BBQKitchenManager : MonoBehaviour
{
	private static BBQKitchenManager _instance;

	public static BBQKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BBQKitchenManager>();
			}
			return _instance;
		}
	}

	public GameObject dustbin;
	public BeverageManager mainBeverage;
	public PotatoWedgesManager MacNCheeseManager;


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

	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}
}
