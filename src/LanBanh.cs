/*
 * Rolls dough: while overlapping target and not yet won, looping audio plays and the target's
 * scale grows. It grows 0.01 per axis each time this object has moved more than 0.5 units since
 * the last growth, capped at 1.1 in x and 1.0 in y. Audio stops when the object is back at its
 * start, when its collider is off, or when it leaves the target. Win state shows an effect and
 * NextThing once.
 */
using UnityEngine;

public class LanBanh : MonoBehaviour {



	public Collider2D target;


	public GameObject WinEffect;


	public GameObject NextThing;



	float  Sx;

	float Sy;

	Vector3 prePos = Vector3.zero;

	bool isWin;


	Vector3 startPos;

	void Start () {
	

		if( NextThing != null )
		{
			NextThing.SetActive(false );
		}

		startPos = transform.position;
	}
	

	void Update () {

		if( transform.position == startPos )
		{
			audio.Stop();
		}

		if( !collider2D.enabled)
		{
			audio.Stop ();
		}

	}





	void OnTriggerExit2D(Collider2D other)
	{
		
				if (other.Equals(target))
			{
			
			audio.Stop();


			}
	}



	void OnTriggerStay2D(Collider2D other) 
	{



			if (!isWin && other.Equals (target))
			{

				if ( !audio.isPlaying )
				{
			
					audio.Play();
			
				}
	
		
			
			
			
			
		
			
				// Sx and Sy are the target's scale cached at the last growth step and start at 0.
				// The win branch fires as soon as either one reaches its cap; a target starting at
				// scale 0.9 hits the y cap after about ten growth steps.
				if (Sx < 1.1f && Sy <1.0f)
				{

						// distance control 
						

						if (Vector3.Distance(transform.position, prePos) > 0.5f)
						{

				
								Sx = other.transform.localScale.x;
								Sy = other.transform.localScale.y;

								if (Sx < 1.1f)
								{
										Sx = Sx + 0.01f;
					
								}

								if (Sy < 1.0f) {
					
										Sy = Sy + 0.01f;
								}

				
				
								other.transform.localScale =  new Vector3 (Sx, Sy, 1);

								prePos = transform.position;
			
						}
			



				
				}

				else 
				{
					if( !isWin )
					{
						
						Instantiate (WinEffect, other.transform.position, Quaternion.identity);
						isWin = true;



						audio.Stop();



						if (NextThing != null)
						{
							NextThing.SetActive (true);
						}
					}




			
				}
			


		
		}

	}
}
