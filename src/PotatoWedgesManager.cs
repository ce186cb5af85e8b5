using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A fryer or oven for a side dish (wedges, chips, gyoza, croquettes, mac and cheese ...): its plates
/// (potatoWedges) fill one by one when cooked, and the auto cooker keeps refilling the served ones.
/// </summary>
public class PotatoWedgesManager : MonoBehaviour
{
	[Serializable]
	public class FryerSprite
	{
		public string fryerFryingSpriteName;
		public string fryerIdleSpriteName;
		public Sprite fryerFrying;
		public Sprite fryerIdle;
	}

	[Serializable]
	public class AppetizerUpgrade
	{
		public string spriteName;
		public Sprite[] sprite;
	}

	private static PotatoWedgesManager _instance;

	public static PotatoWedgesManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PotatoWedgesManager>();
			}
			return _instance;
		}
	}

	public FryerSprite[] fryerSprite;
	public AppetizerUpgrade[] appetizerUpgrade;
	public GameObject[] potatoWedges;
	public GameObject[] redLightForMexicanRiceOpen;
	public GameObject[] greenLightForMexicanRiceOpen;
	public GameObject[] redLightForMexicanRiceClose;
	public GameObject[] greenLightForMexicanRiceClose;
	public float cookTime = 5f;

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

	public IEnumerator PrepareGyozaAuto()
	{
		return PrepareAuto();
	}

	public IEnumerator PrepareCroquetteAuto()
	{
		return PrepareAuto();
	}

	public IEnumerator PrepareMacNCheeseAuto()
	{
		return PrepareAuto();
	}

	/// <summary>
	/// Cooks a batch whenever a plate is empty and puts it on the first empty plate.
	/// </summary>
	private IEnumerator PrepareAuto()
	{
		while (true)
		{
			yield return new WaitUntil(() => Array.Exists(potatoWedges, plate => !plate.activeSelf));
			yield return new WaitForSeconds(cookTime);
			GameObject empty = Array.Find(potatoWedges, plate => !plate.activeSelf);
			if (empty != null)
			{
				empty.SetActive(true);
			}
		}
	}
}
