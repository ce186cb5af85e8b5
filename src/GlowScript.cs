/*
 * Pulses a sprite's alpha up and down by 0.1 × speed per frame, reversing at 1 and at 0.5.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour
{

	private SpriteRenderer sr;

	private bool goingup;
	public float speed;

	private Color col;

	private float lowLimit=0.5f;
	private float upLimit=1;



	// Use this for initialization
	void Start()
	{
		sr=GetComponent<SpriteRenderer>();
		col=sr.color;

	}
	
	// Update is called once per frame
	void Update()
	{

		if(goingup)
		{
			col.a+=0.1f*speed;

		}
		else

		{
			col.a-=0.1f*speed;
		}

		sr.color=col;

		// The limits are checked after the change is applied, so alpha can overshoot by one step.
		if(goingup&&col.a>=1)
		{

			goingup=false;

		}

		else

		if(!goingup&&col.a<=0.5)

		{
			goingup=true;
		}









	}


}
