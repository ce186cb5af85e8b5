/*
 * Serializable group of the free-spin ad buttons and three texts, one of them the timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FreeSpinObjects
{
	public GameObject adEnabledButtton;
	public GameObject adDisabledButtton;
	public Text freeSpinText;
	public Text freeSpinFreeText;
	public Text freeSpinTimer;
}
