/*
 * Drags a separate object, thing, from a menu item. A press records myID in KhuonBanh.currentID,
 * passes this item to thing's KhuonBanh, copies this item's sprite onto thing and disables thing's
 * collider. Update polls mouse button 0: while it is held thing follows the pointer, and on
 * release onMouseUp starts endTouch. endTouch enables thing's collider for 0.1 s, disables it
 * again and snaps thing back to its recorded start.
 */
using UnityEngine;
using System.Collections;

public class Play2DragOnMenu : MonoBehaviour
{
		public GameObject thing;
		public bool destroyWhenEndMove;
		private Vector3 screenPoint;
		private Vector3 offset;
		private Vector3 thingStartPosition;
		private bool onMove = false;
		private bool onDestroy = false;
		private bool onSelect = false;
		public float speedMoveBack = 30;
		public int myID;
		// Use this for initialization
		void Start ()
		{		
				thingStartPosition = thing.transform.position;
		}

		public bool isSelect ()
		{
				return onSelect;
		}

		public bool checkThingInAction ()
		{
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
				if (onSelect) {
						if (Input.GetMouseButton (0)) {
								onMouseDrag ();
						} else {
								onMouseUp ();
						}
				}
		
				if (onMove) {
			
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
				// A static field, so whichever item was pressed last sets it for every instance.
				KhuonBanh.currentID = myID;
				// Requires thing to carry a KhuonBanh and a SpriteRenderer.
				thing.GetComponent<KhuonBanh> ().UpdateData (this);
				thing.GetComponent<SpriteRenderer> ().sprite = GetComponent<SpriteRenderer> ().sprite;
				if (thing.collider2D != null) {
						thing.collider2D.enabled = false;
				}
				// Offset is measured from this item, so on the first drag frame thing lands on the
				// item's own position.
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

		/// <summary>
		/// Public, so it can also be called from outside; it does nothing unless a drag is in
		/// progress.
		/// </summary>
		public void onMouseUp ()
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
				// Thing's collider is enabled for only 0.1 s after release. If thing has no
				// collider, thing is sent back at once.
				if (thing.collider2D != null) {
						thing.collider2D.enabled = true;
						yield return new WaitForSeconds (0.1f);
						thing.collider2D.enabled = false;
						onSelect = false;
				}
				onMove = false;
				// Runs with or without a collider, so thing always returns to its start after a
				// release.
				thing.transform.position = thingStartPosition;
		}
}
