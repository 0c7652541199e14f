/*
 * Counts calls to OnShow. Once the count reaches numOfDust, it shows myO and moves it to newPos
 * over one second. When that move finishes, onE gives myO's Drag component its arrival point as
 * the start point, so later drags return there.
 */
using UnityEngine;

public class checkClearnDoneNNext : MonoBehaviour {

	private int tempNum;
	private bool isshow;
	public Transform newPos;

	private ClearDust[] myClearns;

	public GameObject myO;
	public int numOfDust = 1;

	// Use this for initialization
	void Start () {
	
		isshow = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isshow) {
			
			return;
		}
		
	}
	
	public void OnShow () {
		
		if(isshow) {
			
			return;
		}
		
		// Each call counts one item. With numOfDust = 3, the first two calls return here and the
		// third shows myO; isshow stops any later call from counting.
		tempNum ++;
		
		if(tempNum < numOfDust) {
			
			return;
		}
		
		isshow = true;
		myO.SetActive(true);
		
		// newPos is passed as a Transform, which iTween reads as a target position.
		// "oncompletetarget" sends the callback to this object, where onE is defined.
		iTween.MoveTo(myO, iTween.Hash("position", newPos, "time", 1, "oncomplete", "onE", "oncompletetarget", gameObject));

	}

	private void onE () {
		Drag di = myO.GetComponent<Drag>();
		if(di != null) {
			di.setStartPoint(myO.transform.localPosition);
		}
	}

	private bool isClearnDone() {

		// Unity objects that have been destroyed compare equal to null, so the check passes only
		// when every entry is gone or null.
		foreach(ClearDust x in myClearns) {

			if(x != null) {

				return false;
			}
		}
		
		return true;
	}

	private void OnDisable() {
		
		
		
	}
}
