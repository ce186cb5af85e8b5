using UnityEngine;

/// <summary>
/// Runs the pizza kitchen (city 1): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class PizzaKitchenManager : MonoBehaviour
{
	private static PizzaKitchenManager _instance;

	public static PizzaKitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PizzaKitchenManager>();
			}
			return _instance;
		}
	}

	public BeverageManager mainBeverage;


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

	public void StartPreparingMainBeverage()
	{
		mainBeverage.StartPreparing();
	}
}
