/*
 * Drags a separate object, thing, with the mouse and then moves it back to this object.
 * OnMouseDown starts the drag. Update then polls mouse button 0 each frame: while it is held the
 * lowercase onMouseDrag runs, and on release onMouseUp runs. After release the endTouch coroutine
 * sets onMove, and Update moves thing toward this object at speedMoveBack until it is within 2
 * units. If destroyWhenEndMove is set, thing is then sent to its recorded start. SelfD stops the
 * return and sets onDestroy, which blocks dragging until the next press.
 */
using UnityEngine;
using System.Collections;

public class DragOnMenu2 : MonoBehaviour
{
	
		/// <summary>
		/// Left at its default, so the z passed to ScreenToWorldPoint is 0.
		/// </summary>
		private Vector3 screenPoint;
		private Vector3 offset;
		private Vector3 thingStartPosition;
		public GameObject thing;
		public bool destroyWhenEndMove;
		private bool onMove = false;
		private bool onDestroy = false;
		private bool onSelect = false;
		public float speedMoveBack = 30;
		// Use this for initialization
		void Start ()
		{
				
				// Captured once; checkThingInAction, SelfD and the end of a return all use it.
				thingStartPosition = thing.transform.position;
		}

		public bool isSelect ()
		{
				return onSelect;
		}

		public bool checkThingInAction ()
		{
				// For example, thing 2.5 units from its start gives true and 1.5 units gives
				// false.
				if (Vector3.Distance (thing.transform.position, thingStartPosition) > 2) {
						return true;
				}
				return false;
		}

		private bool checkDestroy ()
		{
				if (Vector3.Distance (thing.transform.position, transform.position) < 2f) {
						return true;
				}
				return false;
		}

		// Update is called once per frame
		void Update ()
		{
				// onMouseUp clears onSelect, so the release branch runs only once per drag.
				if (onSelect) {
						if (Input.GetMouseButton (0)) {
								onMouseDrag ();
						} else {
								onMouseUp ();
						}
				}
		
				if (onMove) {
						if (!onDestroy) {
								// Steps at most speedMoveBack * deltaTime per frame, for example
								// 30 * 0.02 = 0.6 units, and never overshoots the target.
								thing.transform.position = Vector3.MoveTowards (thing.transform.position, transform.position, speedMoveBack * Time.deltaTime);
						}
			
						// The return counts as finished within 2 units, so thing can stop short of
						// this object's exact position.
						if (checkDestroy ()) {
								onMove = false;
								if (destroyWhenEndMove) {
										thing.transform.position = thingStartPosition;
								}
						}
				}
	
		}


		public void SelfD ()
		{
				onMove = false;
				onDestroy = true;
				thing.transform.position = thingStartPosition;
		}

		
		void OnMouseDown ()
		{
				if (!enabled) {
						return;
				}
				onSelect = true;
				onDestroy = false;
				onMove = false;
				// Offset is taken from this object, not from thing. With the pointer still, the
				// first drag frame puts thing exactly on this object's position.
				offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}

		void onMouseDrag ()
		{
				if (!enabled) {
						return;
				}
				if (!onSelect) {
						return;
				}
				if (!onDestroy) {
						onMove = false;
						Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
						Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
						thing.transform.position = curPosition;
				}  else {
						onMove = false;
				}
		}
		
	 	void onMouseUp ()
		{
				if (!enabled) {
						return;
				}
				if (!onSelect)
						return;
				onSelect = false;
				StartCoroutine ("endTouch");
		}

		IEnumerator endTouch ()
		{
				// Thing's collider is enabled for 0.1 s and then disabled. With no collider the
				// wait is skipped and the return starts at once.
				if (thing.collider2D != null) {
						thing.collider2D.enabled = true;
						yield return new WaitForSeconds (0.1f);
						thing.collider2D.enabled = false;
						onSelect = false;
				}
				onMove = true;
		}
}
