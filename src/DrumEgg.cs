/*
 * Switches the animator to stage 1 while the parent is away from its start position and back to 0
 * when it returns, also hiding the water there. While a "Bat" collider overlaps, the sort order
 * drops, and water shows only when this object is above the bat's center. The egg sprite also
 * fades, and once faded enough it is destroyed and the win effect and button appear. Leaving the
 * bat restores the sort order and hides the water.
 */
using UnityEngine;

public class DrumEgg : MonoBehaviour {

	
	public ParticleSystem WaterPar;
	
	Vector3 startPos;

	Animator a;

	public SpriteRenderer sr;
	public SpriteRenderer eggsr;
	
	public GameObject WinEffect;
	public GameObject WinButton;

	Color cTemp;


	void Start () {
	
		// Compared exactly every frame, so even a tiny displacement of the parent counts as moved.
		startPos = transform.parent.localPosition;
		
		a = GetComponent<Animator>();
		
		
		
		
	}
	

	void Update () {
		if(transform.parent.localPosition != startPos )
		{

			// animator
			
			if( a.GetInteger("stage") == 0)
			{
				a.SetInteger("stage", 1 );
			}
			

		}

		else 
		{
			if( a.GetInteger("stage") == 1)
			{
				a.SetInteger("stage", 0 );
			}
			
			
			
			
			if(WaterPar.gameObject.activeSelf)
			{
				
				WaterPar.gameObject.SetActive(false);
			}
			

		}		
	
	}

	void OnTriggerStay2D(Collider2D other)
	{
		
		if( other.tag.Equals("Bat"))
		{
			
			sr.sortingOrder = 5;
			
			
			
			
			if( transform.position.y > other.bounds.center.y )
			{
				
				if( !WaterPar.gameObject.activeSelf)
				{
					
					
					WaterPar.gameObject.SetActive(true);
				}
				
				
				
			}
			else  
			{
				
				if(WaterPar.gameObject.activeSelf)
				{
					
					WaterPar.gameObject.SetActive(false);
				}
				
			}
			
			if( eggsr != null)
			{
				cTemp = eggsr.color;
				
				// Each overlapping physics step removes 0.005 alpha; from 1.0 it takes about 160
				// steps to fall under the 0.2 threshold.
				cTemp.a -= 0.005f ;
				
				eggsr.color = cTemp;
				
				if(eggsr.color.a < 0.2f)
				{
					
					Instantiate(WinEffect, eggsr.transform.position, Quaternion.identity );
					
					// Destroy waits for the frame's end, so eggsr is cleared at once and the null
					// check above skips this block on later physics steps.
					Destroy(eggsr.gameObject);
					eggsr = null;
					

					WinButton.SetActive(true);
				}
				
				
				
			}
			
			
			
			
			
		}
		
	}



	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.tag.Equals("Bat")) 
		{
			
			// Restores order 15, above the 5 used while the bat overlaps.
			sr.sortingOrder = 15;
			
			if(WaterPar.gameObject.activeSelf)
			{
				
				WaterPar.gameObject.SetActive(false);
			}
			
		}
		
		
		
		
	}




}
