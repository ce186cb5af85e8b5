/*
 * Serializable group of the free-coin ad and offer-wall buttons, each in enabled and disabled
 * form.
 */
using System;
using UnityEngine;

[Serializable]
public class FreeCoinObjects
{
	public GameObject adEnabledButtton;
	public GameObject adDisabledButtton;
	public GameObject offerWallEnableButton;
	public GameObject offerWallDisableButton;
}
