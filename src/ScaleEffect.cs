/*
 * Scales the object to targetScale with iTween, either at Start or on click. When the tween
 * finishes, iTween calls "onC" on this same object, which gives any component there that defines
 * onC a hook.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour {

	public bool playOnClick = false;
	public bool playOnStart = true;

	private Vector3 startScale;
	public Vector3 targetScale;

	public float time;
	public float delay;

	public iTween.LoopType loopType;
	public iTween.EaseType easetype;

	void Awake () {

		startScale = transform.localScale;

	}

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

		// Because "oncompletetarget" is this object, a MoveEffect on it would also update the Drag
		// start point when the scale finishes.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", targetScale, "time", time, "delay", delay, "looptype", loopType, "easetype", easetype,
		                                       "oncomplete", "onC", "oncompletetarget", gameObject));
	}
}
