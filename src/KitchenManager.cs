using UnityEngine;

/// <summary>
/// Runs the kitchen of city 0 (pasta): the in-game state re-skins its sprites from the city bundle by these names.
/// </summary>
public class KitchenManager : MonoBehaviour
{
	private static KitchenManager _instance;

	public static KitchenManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<KitchenManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Extra seconds of customer patience per step, from the server setting "increase_waitingtime".
	/// </summary>
	public static int[] increaseWaitingTime = new int[3];

	public GameObject dustbin;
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
