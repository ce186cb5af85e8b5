using UnityEngine;

/// <summary>
/// The ice cream kitchen's candy floss maker; in auto mode it spins a floss cone whenever the last was served.
/// </summary>
public class CandyFlossMaker : MonoBehaviour
{
	private static CandyFlossMaker _instance;

	public static CandyFlossMaker instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<CandyFlossMaker>();
			}
			return _instance;
		}
	}

	public GameObject flossCone;
	public float spinTime = 4f;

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

	public void StartNow()
	{
		if (IcecreamKitchenManager.startCandyFlossMaker)
		{
			StartCoroutine(AutoCookerManager.Cook(flossCone, spinTime));
		}
	}
}
