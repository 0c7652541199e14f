/*
 * A click on this object opens the shared configuration dialog held in DialogConfig.configDialog.
 */
using UnityEngine;

public class FunItem : MonoBehaviour {

	SpriteRenderer sr;


	void Start () {
	
				sr = GetComponent<SpriteRenderer>();
	}
	

	void Update () {
	
	}


	void OnMouseDown()
	{

				DialogConfig.configDialog.SetActive(true);
	}
}
