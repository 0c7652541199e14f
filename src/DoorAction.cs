/*
 * A click with the door at stage 0 opens it and enables the tray's collider, which stays disabled
 * until then. A click while open with a child attached sends the animator to stage -1.
 */
using UnityEngine;

public class DoorAction : MonoBehaviour {




	public GameObject khay;
	
	public GameObject hint0;
	
	public GameObject hintOpen;





	
	Animator ani;


	void Start () {
	
		ani = GetComponent<Animator> ();



		khay.collider2D.enabled = false;


	}
	

	void Update () {
	
	}


	void OnMouseDown()
	{


		if( ani.GetInteger("stage") == 0 )
			{


			ani.SetInteger("stage", 1 );
				hintOpen.SetActive(false);

				khay.collider2D.enabled = true;


			}


		// Runs after the opening check, so the same click that opens the door also lands here if a
		// child is present.
		if (ani.GetInteger("stage") == 1 && transform.childCount > 0 )
			{



			ani.SetInteger("stage", -1 );
			}

	}

}
