/*
 * Times a wheel turn: TurnWheel starts a turnTime countdown that Update runs down each frame,
 * clearing isTurning at zero.
 */
using UnityEngine;

public class FortuneWheelManager : MonoBehaviour
{
	public float turnTime = 3f;
	public bool isTurning;
	private float timeLeft;

	public void TurnWheel()
	{
		timeLeft = turnTime;
		isTurning = true;
	}

	void Update()
	{
		if (isTurning)
		{
			timeLeft -= Time.deltaTime;
			isTurning = timeLeft > 0f;
		}
	}
}
