/*
 * A draggable mold. While it overlaps a "Bot" collider, the targets under bot are sorted by
 * distance. The nearest one then receives either a clone of this mold or, if already filled, this
 * mold's sprite, and its KhuonTarget takes currentID. Reset, which ends the drag through the
 * stored Play2DragOnMenu, is reached only when bot has no children.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;


public class KhuonBanh : MonoBehaviour {

	
	public Transform bot;

	Vector3 sp;


	Play2DragOnMenu currentDrag;


	List<Transform> tbot;

	bool onT;



	/// <summary>
	/// Static; each placement writes it into the chosen target's KhuonTarget.myID.
	/// </summary>
	public static int currentID;


	public AudioClip winSound;



	void Start () {
	
		sp = transform.localPosition;

		tbot = new List<Transform>();
		foreach( Transform t in bot)
			{
				tbot.Add(t );
			}

		onT = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void UpdateData(Play2DragOnMenu drag)
	{

	      currentDrag = drag;





	}






	void Reset()
	{



		if( currentDrag != null)
		{
			
			// Ends the drag through the Play2DragOnMenu handed over in UpdateData.
			currentDrag.onMouseUp();
		}


		onT = false;
		
		
	}





	void OnTriggerStay2D(Collider2D other) 
		{



	if( other.tag == "Bot")
		{


				// sap xep bot theo khoang cach
					tbot = tbot.OrderBy( p=> Vector3.Distance( p.transform.position,this.transform.position )  ).ToList();





		foreach( Transform go in tbot )
						{
				
				
						if( go.childCount == 0 )
							{
					
							// The clone carries this script too, so its collider is disabled to
							// keep it from running this placement logic itself.
							GameObject g = (GameObject)Instantiate(this.gameObject, go.transform.position,Quaternion.identity);
							g.transform.parent = go.transform;
							g.transform.localPosition = Vector3.zero;
							g.collider2D.enabled = false;



							go.GetComponent<KhuonTarget>().myID = currentID;


								AudioSource.PlayClipAtPoint( winSound, Vector3.zero );


							return;
							
							
						
							}
						else
						
							{


							// An occupied target keeps its existing child and only swaps in this
							// mold's sprite.
							go.GetChild(0).GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;




							go.GetComponent<KhuonTarget>().myID = currentID;

                            
							return;
							
							}

				
			
				}








		// Only reached when bot has no children to place into.
		Reset();

				
		}

		}





}
