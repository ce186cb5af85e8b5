/*
 * Scene singleton holding the renderers for the second special item and, for each upgrade, a named
 * set of sprites to draw. Awake registers the first instance and OnDestroy releases it.
 */
using System;
using UnityEngine;

/// <summary>
/// The city's second special dish on the counter, drawn at its product upgrade level.
/// </summary>
public class SpecialItem2 : MonoBehaviour
{
	[Serializable]
	public class SpecialItem2Upgrade
	{
		public string spriteName;
		public Sprite[] sprites;
	}

	[Serializable]
	public class SpecialItem2UpgradeSprites
	{
		public SpecialItem2Upgrade[] specialItem2Upgrade;
	}

	private static SpecialItem2 _instance;

	public static SpecialItem2 instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SpecialItem2>();
			}
			return _instance;
		}
	}

	public SpriteRenderer[] specialItem2SpriteRenderer;
	public SpecialItem2UpgradeSprites specialItem2UpgradeSprites;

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
