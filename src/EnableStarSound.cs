/*
 * Mutes this object's AudioSource each time it is enabled if Global.isSfxOn is false.
 */
using UnityEngine;

public class EnableStarSound : MonoBehaviour
{

	void OnEnable()
	{
		GetComponent<AudioSource>().mute=!Global.isSfxOn;
	}
}
