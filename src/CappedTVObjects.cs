/*
 * Serializable references for an ad button's enabled and disabled states, its timer, and the
 * next-ad popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CappedTVObjects
{
	public GameObject adEnabledButtton;
	public GameObject adDisabledButtton;
	public Text cappedTVTimer;
	public GameObject NextAdAvailablePopup;
	public Text NextAdAvailablePopupTimerText;
}
