/*
 * Drags a sprite with the mouse and, on release, slides it back to its start position. OnMouseDown
 * stores the offset between the object and the cursor. OnMouseDrag follows the cursor unless
 * onGoal is set or time is paused. OnMouseUp sets onMove, either directly or through EndWait.
 * Update then runs MoveTowards at speedMoveBack units per second until the object is within 0.2 of
 * home, snaps it there and re-enables the collider. Other scripts set onGoal to stop the return,
 * or call Reset, ReUpdate and setStartPoint to change its home.
 */
using UnityEngine;

public class Drag : MonoBehaviour {
	public bool onGoal;
	public bool colJustInDrop;

	public bool changeSpriteOnDrag;
	public Sprite newSprite;

	public bool playSoundOnClick;
	public AudioClip soundOnClick;

	Vector3 screenPoint;
    Vector3 offset;
	Vector3 thingStartPosition;
	bool onMove;
	bool onTouch;
	int tempSortLayer;

	Sprite startSprite;

	public float speedMoveBack = 10;

	SpriteRenderer sr;

	void Start () 
	{
		thingStartPosition = this.transform.localPosition;
		sr = GetComponent<SpriteRenderer>();

		if(changeSpriteOnDrag)
		{
			startSprite = GetComponent<SpriteRenderer>().sprite;
		}
	}

	public void setStartPoint(Vector3 x)
	{
		thingStartPosition = x;
	}

	public bool checkThingInAction()
	{
		// True once the object is more than 2 units from home, for example 2.5 units away while
		// being dragged.
		if(Vector3.Distance(transform.localPosition, thingStartPosition) > 2)
			return true;
		else
			return false;
	}

	bool checkDestroy()
	{
		// At speedMoveBack 10 and 60 fps each step is about 0.17 units, so the final step lands
		// inside this 0.2 snap range.
		if(Vector3.Distance(transform.localPosition, thingStartPosition) < 0.2f)
			return true;
		else
			return false;
	}
	
	void Update () 
	{
		if(changeSpriteOnDrag)
		{
			// Unity's Vector3 == is approximate, so tiny float drift still counts as being home.
			if(transform.localPosition == thingStartPosition)
			{
				if(sr.sprite != startSprite)
				{
					Debug.Log ("correct S");
					sr.sprite = startSprite;
				}
			}
			else
			{
				if(sr.sprite != newSprite)
				{
					sr.sprite = newSprite;
				}
			}

		}

		if(onMove)
		{
			// With onGoal set the object is not pulled back, but checkDestroy still snaps it if it
			// already sits near home.
			if(!onGoal)
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, thingStartPosition, speedMoveBack * Time.deltaTime);
			
			if(checkDestroy())
			{
				transform.localPosition = thingStartPosition;
				if(changeSpriteOnDrag)
				{
					GetComponent<SpriteRenderer>().sprite = startSprite;
				}
				if(collider2D != null)
					collider2D.enabled = true;
				onMove = false;
			}
		}

	}

	public void SelfD()
	{
		onMove = false;
		onGoal = false;
		transform.localPosition = thingStartPosition;

	}
	
	void OnMouseDown() 
	{
		if(!enabled)return;
		if(playSoundOnClick)
		{
			if(soundOnClick != null)
				AudioSource.PlayClipAtPoint(soundOnClick, Vector3.zero);
		}

		onTouch = true;
        onMove = false;
        // The offset keeps the grab point under the cursor instead of centring the object on it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if(changeSpriteOnDrag)
		{
			Debug.Log ("Change" + newSprite.name);
			GetComponent<SpriteRenderer>().sprite = newSprite;
		}

		if(colJustInDrop)
			collider2D.enabled = false;
    }

    void OnMouseDrag() 
	{
		if(!enabled)return;

		if(Time.timeScale == 0)return;
		onTouch = true;
		if(!onGoal)
		{
			onMove = false;
	        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
	        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;                                //添加偏移量
	        transform.position = curPosition;
		}
		else
		{
			onMove = false;
		}
    }

	void OnMouseUp() 
	{
		if(!enabled)return;

		if(collider2D != null)
			collider2D.enabled = false;
		// With colJustInDrop, the collider is off while the object is held. It is switched on at
		// release so drop triggers can fire, and 0.1 s later EndWait turns it off and starts the
		// return. Without colJustInDrop it stays off until Update snaps the object home.
		if(colJustInDrop)
		{
			Invoke("EndWait", 0.1f);

			if(collider2D != null)
				collider2D.enabled = true;
		}
		else
		{
			onTouch = false;
			onMove = true;
		}
	}

	void EndWait()
	{
		if(collider2D != null)
			collider2D.enabled = false;

		onTouch = false;
		onMove = true;
	}


	public bool isOnTouch()
	{
		return onTouch;
	}

	public void Reset()
	{
		transform.localPosition = thingStartPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}

	/// <summary>
	/// Unlike Reset, this makes the current position the new home.
	/// </summary>
	public void ReUpdate()
	{
		thingStartPosition = this.transform.localPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}
	
	public Vector3 getStartPos()
	{
		return thingStartPosition;
	}

}
