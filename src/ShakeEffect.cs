/*
 * Shakes the object's position by amount with iTween, either at Start or on click.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour {


	public bool useOnClick = false;
	public bool useOnStart = true;
	
	public Vector3 amount = Vector3.zero;

	public float time = 1.0f;
	public float delay;

	public iTween.LoopType looptype;
	


	// Use this for initialization
	void Start () {
		if(useOnStart == true) {
			doAction ();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

	void OnMouseDown () {
		
		if(useOnClick == true) {

			doAction ();
			
		}
	}

	void doAction () {
		
		// amount is the largest displacement on each axis; a zero axis does not shake.
		iTween.ShakePosition(gameObject, iTween.Hash("amount", amount, "time", time, "delay", delay, "looptype", looptype));
	}
	
}
