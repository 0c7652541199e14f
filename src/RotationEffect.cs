/*
 * Rotates the object to targetRotation with iTween, either at Start or on click, using the
 * configured time, delay, loop and easing.
 */
using UnityEngine;

public class RotationEffect : MonoBehaviour {

	public bool playOnClick = false;
	public bool playOnStart = true;

	public Vector3 targetRotation;

	private Vector3 startRotation;

	public float time;
	public float delay;

	public iTween.LoopType loopType;
	public iTween.EaseType easetype;


	// Use this for initialization
	void Start () {
		if(playOnStart == true) {
			doAction ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		
	}

	void OnMouseDown () {
		
		if(playOnClick == true) {
			doAction ();
			
		}
	}

	void doAction () {

		// targetRotation is passed as Euler angles in degrees; a loop type other than none repeats
		// or ping-pongs the rotation.
		iTween.RotateTo(gameObject, iTween.Hash("rotation", targetRotation, "time", time, "delay", delay, "looptype", loopType, "easetype", easetype));
	}
}
