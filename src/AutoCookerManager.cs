using System.Collections;
using UnityEngine;

/// <summary>
/// The bought auto cooker of a city: each slot cooks its dish, shows it ready, and starts again once it
/// has been taken (its object switched off by serving).
/// </summary>
public class AutoCookerManager : MonoBehaviour
{
	private static AutoCookerManager _instance;

	public static AutoCookerManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<AutoCookerManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The cooked dish of each slot (two for most cities, three sausages in the alpine kitchen).
	/// </summary>
	public GameObject[] cookedItems;
	public float cookTime = 4f;
	public Animator rollerAnimator;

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

	public void StartBoth()
	{
		StartCoroutine(Cook(cookedItems[0], cookTime));
		StartCoroutine(Cook(cookedItems[1], cookTime));
	}

	public void StartAlpineSausage(int slot)
	{
		StartCoroutine(Cook(cookedItems[slot], cookTime));
	}

	public void StartAnimForRoller()
	{
		rollerAnimator.SetTrigger("Roll");
	}

	public static IEnumerator Cook(GameObject item, float time)
	{
		while (true)
		{
			item.SetActive(false);
			yield return new WaitForSeconds(time);
			item.SetActive(true);
			yield return new WaitWhile(() => item.activeSelf);
		}
	}
}
