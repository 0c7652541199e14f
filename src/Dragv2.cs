/*
 * Lets the player drag a sprite with the mouse and sends it back to its start position when it is
 * released anywhere but on a goal. OnMouseDown stops any running iTween, stores the grab offset
 * and can swap the sprite and its sorting; OnMouseDrag then moves the object with the cursor.
 * OnMouseUp turns the collider off, starts an iTween move back at speedMoveBack, and sets onMove,
 * either at once or 0.1 s later through EndWait when colJustInDrop is set. Update watches onMove,
 * and once the object is within 0.2 units of its start it snaps it there, restores the saved
 * sprite and sorting, and turns the collider back on.
 */
using UnityEngine;

public class Dragv2 : MonoBehaviour {
	/// <summary>
	/// While true, dragging leaves the object where it is and releasing does not start the move
	/// back.
	/// </summary>
	public bool onGoal;
	public bool colJustInDrop;

	/// <summary>
	/// Passed to iTween as the "speed" of the move back, so the time taken grows with the distance.
	/// </summary>
	public float speedMoveBack = 10;
	
	public bool changeSpriteOnDrag = false;
	public Sprite newSprite;

	public bool changeSpriteOrderOnDrag = false;
	public int orderNum;
	public string orderLayer = "ABC"; 
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	/// <summary>
	/// Local-space home position, used both as the target of the move back and as the snap target;
	/// Start, setStartPoint and ReUpdate all overwrite it.
	/// </summary>
	private Vector3 thingStartPosition;
	
	/// <summary>
	/// Set only once the object is released, and cleared on a new press or after the snap, so
	/// Update never snaps the object while it is held.
	/// </summary>
	private bool onMove;
	/// <summary>
	/// True from press until release, or until EndWait 0.1 s after release when colJustInDrop is
	/// set; other code reads it through isOnTouch.
	/// </summary>
	private bool onTouch;
	
	public iTween.EaseType easetype;
	
	private int tempSortLayer;
	
	private Sprite startSprite;
	private string startOrderLayer;
	private int startOrderNum;

	private SpriteRenderer sr;

	// Use this for initialization
	void Start () {

		// Runs on the first frame, so a setStartPoint call made before Start is replaced by the
		// current local position.
		thingStartPosition = transform.localPosition;

		sr = GetComponent<SpriteRenderer>();

		// The starting sprite and sorting are saved only when a SpriteRenderer exists; the restore
		// steps in Update rely on these values.
		if(sr != null) {

			startSprite = sr.sprite;
			startOrderLayer = sr.sortingLayerName;
			startOrderNum = sr.sortingOrder;

		}
	}
	
	public void setStartPoint (Vector3 x) {
		
		thingStartPosition = x;
		
	}
	
	public bool checkThingInAction () {

		// Uses a looser test than checkDestroy: 2.5 units from home returns true, while 1.5
		// returns false.
		if(Vector3.Distance(transform.localPosition, thingStartPosition) > 2) {

			return true;
		}

		return false;
	}
	
	private bool checkDestroy () {
		
		// Uses a 0.2 tolerance because the move back may stop a little short of the exact point;
		// 0.15 away counts as arrived.
		if(Vector3.Distance(transform.localPosition, thingStartPosition) < 0.2f) {
			
			return true;
		}
		
		return false;
		
	}
	
	// Update is called once per frame
	void Update () {

		if(changeSpriteOnDrag == true) {

			// Unity's Vector3 == allows a very small tolerance, so the start sprite shows only at
			// home and newSprite shows everywhere else.
			if(transform.localPosition == thingStartPosition) {

				if(sr.sprite != startSprite) {

					Debug.Log("correct S");
					sr.sprite = startSprite;

				}

			}

			else {
				
				
				if(sr.sprite != newSprite) {
					
					sr.sprite = newSprite;
				}
				
			}

		}

		// Both conditions are needed: near home alone would also match the moment a press begins,
		// before any drag.
		if(onMove == true && checkDestroy () == true) {

			// Places the object exactly on its home position so the equality test above and later
			// checks behave the same way.
			transform.localPosition = thingStartPosition;


			if(changeSpriteOnDrag == true) {

				sr.sprite = startSprite;
			}
			
			if(changeSpriteOrderOnDrag == true) {
				
				sr.sortingOrder = startOrderNum;
				sr.sortingLayerName = startOrderLayer;
				
			}

			// This is the only place that turns the collider back on after OnMouseUp or EndWait
			// turned it off, so the object cannot be grabbed again until it arrives home.
			if(collider2D != null) {
				collider2D.enabled = true;
			}

			
			onMove = false;

			
			
		}
		
	}
	
	/// <summary>
	/// Returns the object home and clears the flags, but leaves the sprite, sorting and collider as
	/// they are.
	/// </summary>
	public void SelfD () {
		
		onMove = false;
		onGoal = false;
		transform.localPosition = thingStartPosition;
	}
	
	void OnMouseDown () {

		if(this.enabled == false) {

			return;
		}

		// Stops the move back if it is still running, so the tween does not fight the drag.
		iTween.Stop(gameObject);

		onTouch = true;
		
		onMove = false;
		
		// Stores the distance between the object and the cursor so the drag keeps the grab point
		// under the cursor instead of jumping the object's pivot to it.
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		if(changeSpriteOnDrag == true) {
			
			sr.sprite = newSprite;
			
		}
		
		if(changeSpriteOrderOnDrag == true) {
			
			sr.sortingLayerName = orderLayer;
			
			sr.sortingOrder = orderNum;
			
		}
		
		if(colJustInDrop == true) {
			
			// With colJustInDrop set, the object's own collider is off for as long as it is held.
			collider2D.enabled = false;
		}
		
	}
	
	void OnMouseDrag () {

		if(this.enabled == false) {
			
			return;
		}

		onTouch = true;

		if(!onGoal) {
			
			onMove = false;
			
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

			transform.position = curPosition;
			
		}
		
		else {
			
			onMove = false;
			
		}
		
		
	}
	
	void OnMouseUp () {

		if(this.enabled == false) {
			
			return;
		}

		// Turns the collider off on every release so the object cannot be caught while it travels
		// home.
		if(collider2D != null) {
			collider2D.enabled = false;
		}

		if(colJustInDrop == true) {
			
			// With colJustInDrop set, the collider is turned on again for 0.1 s; EndWait then
			// turns it off and starts arrival tracking.
			Invoke("EndWait", 0.1f);
			
			if(collider2D != null) {
				collider2D.enabled = true;
			}
			
		}
		
		else {
			
			onTouch = false;
			
			onMove = true;
			
		}

		// A release on the goal still sets onMove, but Update snaps the object only if it is
		// already within 0.2 units of home.
		if(onGoal == false) {

			iTween.MoveTo(gameObject, iTween.Hash("position", thingStartPosition, "islocal", true, "speed", speedMoveBack, "easetype", easetype));

		}
	}
	
	void EndWait () {
		
		if(collider2D != null) {
			collider2D.enabled = false;
		}

		onTouch = false;

		onMove = true;
		
		
		
	}
	
	public bool isOnTouch () {
		
		return onTouch;
		
	}
	
	/// <summary>
	/// Reset sends the object back to its saved home, while ReUpdate makes the current position the
	/// new home; both clear all three flags.
	/// </summary>
	public void Reset () {

		transform.localPosition = thingStartPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}


	public void ReUpdate () {
		
		thingStartPosition = transform.localPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}


	public Vector3 getStartPos () {

		return thingStartPosition;
	}


}
