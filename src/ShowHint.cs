/*
 * Shows a hint object over a target collider while this object is held. The target comes from a
 * DragItemToTarget or DragNPlayObject on the same object; if both exist, the latter wins.
 * Otherwise manualTarget is used. The first press shows the hint at once, while later presses
 * schedule it through Invoke. A release clears canShow, so a scheduled show that has not yet run
 * does nothing. Once this object's trigger touches the target, the hint is hidden and this
 * component removes itself.
 */
using UnityEngine;

public class ShowHint : MonoBehaviour
{
		
		public bool getFromDrag;
		public Collider2D manualTarget;
		private GameObject myHint;
		public GameObject HintSample;
		public bool secondHintHideRule;
		private Collider2D targetTemp;
		private bool canShow;
		public bool showIfNotStartPos;
		private bool firstTime = true;
		// Use this for initialization
		private Vector3 startPos;
		void Start ()
		{
				
				if (getFromDrag) {
						DragItemToTarget dI = GetComponent<DragItemToTarget> ();
						if (dI != null) {
								targetTemp = dI.target;
						}
			
						DragNPlayObject dII = GetComponent<DragNPlayObject> ();
						if (dII != null) {
								targetTemp = dII.target;
						}

				} else {
						targetTemp = manualTarget;
				}

				// The hint is created once here and kept inactive, so a target must be resolved by
				// now.
				myHint = (GameObject)Instantiate (HintSample, targetTemp.transform.position, Quaternion.identity);
				myHint.SetActive (false);
				startPos = transform.localPosition;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (showIfNotStartPos) {
						// Optional rule: the hint appears as soon as this object leaves its start,
						// without a press.
						if (transform.localPosition != startPos) {
								if (!myHint.activeSelf) {
										myHint.SetActive (true);
										myHint.transform.position = targetTemp.collider2D.bounds.center;
										canShow = false;
								}
						}
				}
		}

		void OnMouseDown ()
		{
				if (!enabled)
						return;
				canShow = true;
				if (firstTime) {
						doShowHint ();
						firstTime = false;
				} else {

						if (secondHintHideRule) {
								// With the 1 s delay, letting go earlier clears canShow and the
								// hint never appears. With 0, the call is still queued and still
								// checks canShow.
								Invoke ("doShowHint", 1);
						} else {
								Invoke ("doShowHint", 0);
						}
				}
		}
		
		void OnMouseUp ()
		{
				if (!enabled)
						return;
				myHint.SetActive (false);
				canShow = false;
		}

		void doShowHint ()
		{
				if (canShow) {
						if (!myHint.activeSelf) {
								myHint.SetActive (true);
								// Centred on the target collider's bounds each time it appears, so
								// it follows a target that has moved.
								myHint.transform.position = targetTemp.collider2D.bounds.center;
						} 
				}
		}

		void OnTriggerEnter2D (Collider2D other)
		{
				if (!enabled)
						return;
				// On reaching the target, only this component is destroyed; the hint object stays
				// in the scene, inactive.
				if (other.Equals (targetTemp)) {
						showIfNotStartPos = false;
						canShow = false;
						myHint.SetActive (false);
						Destroy (this);
				}
		}
}
