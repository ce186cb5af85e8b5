using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A beverage dispenser: fills its glass through the sprites of its upgrade level, then holds the drink
/// until it is served (the glass's object is switched off) and fills again.
/// </summary>
public class BeverageManager : MonoBehaviour
{
	[Serializable]
	public class ColaSprites
	{
		public string[] spriteName;
		public Sprite[] sprites;
	}

	private static BeverageManager _instance;

	public static BeverageManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BeverageManager>();
			}
			return _instance;
		}
	}

	public ColaSprites[] colaSprites;
	public SpriteRenderer glass;
	/// <summary>
	/// Index into colaSprites: the dispenser's upgrade level.
	/// </summary>
	public int level;
	public float fillTime = 3f;
	public bool isReady;

	private Coroutine filling;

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

	public void StartPreparing()
	{
		if (filling == null)
		{
			filling = StartCoroutine(Fill());
		}
	}

	private IEnumerator Fill()
	{
		while (true)
		{
			isReady = false;
			glass.gameObject.SetActive(true);
			Sprite[] steps = colaSprites.Length > level ? colaSprites[level].sprites : new Sprite[0];
			for (int i = 0; i < steps.Length; i++)
			{
				glass.sprite = steps[i];
				yield return new WaitForSeconds(fillTime / steps.Length);
			}
			if (steps.Length == 0)
			{
				yield return new WaitForSeconds(fillTime);
			}
			isReady = true;
			yield return new WaitWhile(() => glass.gameObject.activeSelf);
		}
	}
}
