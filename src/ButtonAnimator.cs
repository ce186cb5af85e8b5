/*
 * Loops an endless animation on targetObject, chosen once in Start. ScaleAnimation pulses x and y
 * between scaleDownTo.x and scaleUpTo.x, and any other type toggles the object off and on every
 * enableDisableTime seconds, starting with off. Each coroutine starts the next one when it
 * finishes, so only one link of the chain runs at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ButtonAnimator : MonoBehaviour {

	public AnimationType animationType;
	public Transform targetObject;
	public Vector3 scaleUpTo;
	public float scaleFactor;
	public Vector3 scaleDownTo;
	public float enableDisableTime;

    void Start () 
	{
		if(animationType == AnimationType.ScaleAnimation)
		{
			StartCoroutine(ScaleDownObject());
		}
		else
		{
			StartCoroutine(EnableDisableObject(false));
		}
	}

	IEnumerator EnableDisableObject(bool isEnable)
	{
		// WaitForSeconds uses scaled time, so toggling stops while timeScale is 0.
		yield return new WaitForSeconds(enableDisableTime);
		targetObject.gameObject.SetActive(isEnable);
		StartCoroutine(EnableDisableObject(!isEnable));
	}

	IEnumerator ScaleUpObject()
	{
		// Only x is compared, but x and y grow by the same amount while z stays fixed. For
		// example, with scaleFactor 0.5 at 60 fps, each frame adds about 0.0083, so going from 0.9
		// to 1.0 takes about 12 frames. The loop ends once x passes the limit, slightly
		// overshooting it, and a deltaTime of 0 holds the scale still.
		while(targetObject.localScale.x <= scaleUpTo.x )
		{
			targetObject.localScale = new Vector3(targetObject.localScale.x + (scaleFactor * Time.deltaTime), targetObject.localScale.y + (scaleFactor * Time.deltaTime), targetObject.localScale.z); 
			yield return new WaitForEndOfFrame();
		}		
		StartCoroutine(ScaleDownObject());
	}

	IEnumerator ScaleDownObject()
	{
		while(targetObject.localScale.x >= scaleDownTo.x )
		{	
			targetObject.localScale = new Vector3(targetObject.localScale.x - (scaleFactor * Time.deltaTime), targetObject.localScale.y - (scaleFactor * Time.deltaTime), targetObject.localScale.z); 
			yield return new WaitForEndOfFrame();
		}
		StartCoroutine(ScaleUpObject());
	}
}
