using System;
using UnityEngine;

/// <summary>
/// A coin, gem or XP icon flying to its HUD counter; it is removed when it arrives. The ids say what the
/// reward was for.
/// </summary>
public class MoveCollectable : MonoBehaviour
{
	public int achievementId = -1;
	public int missionSetID = -1;
	public int missionID = -1;
	public int questId = -1;
	public bool isXP;
	public bool isFirstCoinAdded;
	public bool isLastCoinAdded;
	public Vector3 targetPos;
	public float speed = 10f;

	private void Update()
	{
		Vector3 way = targetPos - transform.position;
		float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
		float move = speed * Time.unscaledDeltaTime;
		if (distance <= move)
		{
			Destroy(gameObject);
		}
		else
		{
			transform.position = transform.position + way * (move / distance);
		}
	}
}
