/*
 * Moves the object with iTween from a start point to an end point, either at Start or when it is
 * clicked. Awake fixes both points in world space, each either from a Transform or as an offset
 * from the object's original position. When the move finishes, onC gives a Drag component on the
 * same object its new local position as its start point.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour {

	public bool playOnClick = false;
	public bool playOnStart = true;

	public enum STARTPOSTIONMODE {USEOFFSETPOS, USEDIRECTPOS}

	public STARTPOSTIONMODE StartMode;
	public STARTPOSTIONMODE EndMode;

	public Transform startPoint;
	public Vector3 startOffsetPos;

	public Transform endPoint;
	public Vector3 endOffsetPos;

	public iTween.LoopType looptype;
	public iTween.EaseType easetype;

	public float time;
	public float delay;

	private Vector3 endP;

	void Awake () {
		
		Vector3 startPos = gameObject.transform.position;
		
		if(StartMode == STARTPOSTIONMODE.USEDIRECTPOS) {
			// USEDIRECTPOS needs startPoint to be assigned; USEOFFSETPOS shifts the object by
			// startOffsetPos.
			transform.position = startPoint.position;
		}
		
		if(StartMode == STARTPOSTIONMODE.USEOFFSETPOS) {
			
			transform.position = startPos + startOffsetPos;
		}
		
		if(EndMode == STARTPOSTIONMODE.USEDIRECTPOS) {
			
			endP = endPoint.position;
		}
		
		if(EndMode == STARTPOSTIONMODE.USEOFFSETPOS) {
			
			// The end offset is measured from the original position, not from the shifted start.
			// For example, from (0,0,0) with start offset (0,5,0) and end offset (2,0,0), the move
			// goes from (0,5,0) to (2,0,0).
			endP = startPos + endOffsetPos;
		}
		
		
	}

	void Start () {
	
		if(playOnStart == true) {
			doAction ();
		}

	}

	/// <summary>
	/// Called by name as the iTween "oncomplete" callback, so renaming it stops the Drag start
	/// point from being updated.
	/// </summary>
	void onC() {

		Drag di = GetComponent<Drag>();
		if(di != null) {
			di.setStartPoint(transform.localPosition);
		}
	}
	
	void Update () {
		
		
	
	}

	void OnMouseDown () {
	
		if(playOnClick == true) {
			doAction ();

		}
	}

	void doAction () {

		iTween.MoveTo(gameObject, iTween.Hash("position", endP, "easetype", easetype, "time", time, "delay", delay, 
		                                      "oncomplete", "onC", "looptype", looptype));
	}
}
