using UnityEngine;

/// <summary>
/// A taco maker (hand-run or in the auto cooker): its child 0 is the taco, shown once cooked.
/// </summary>
public class TacoCooking : MonoBehaviour
{
	public float cookTime = 4f;

	public void StartCooking()
	{
		StartCoroutine(AutoCookerManager.Cook(transform.GetChild(0).gameObject, cookTime));
	}

	public void StopTimers()
	{
		StopAllCoroutines();
	}
}
