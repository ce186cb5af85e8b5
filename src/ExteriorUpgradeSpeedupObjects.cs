/*
 * Groups the exterior speed-up ad buttons in enabled and disabled form, with their reward info
 * texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ExteriorUpgradeSpeedupObjects
{
	public GameObject adEnabledButtonForExterior;
	public GameObject adDisabledButtonForExterior;
	public Text rewardInfoTextForEnableButton;
	public Text rewardInfoTextForDisableButton;
}
