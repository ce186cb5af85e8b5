/*
 * Serializable holder for the stat screen and its level reward pop-up.
 */
using System;
using UnityEngine;

[Serializable]
public class Stat
{
	public GameObject statScreen;
	public GameObject levelRewardPopUp;
}
