/*
 * Takes an object from the player when its trigger meets the assigned target collider and animates
 * it onto the target with iTween. OnTriggerEnter2D sets onGoal on Drag or Dragv2. It builds a
 * landing point from the target's bounds centre plus a random spread and an offset, or uses
 * EndMoveNewPos instead. It then parents the object to the target, starts the tweens, destroys the
 * Drag component and sets isDone so this runs once. When the last move finishes, iTween calls
 * OnTargetAction, which applies the chosen scale, sprite, sorting, rotation, parent, activation,
 * animation and destruction. PlaySound runs separately after DelayTimeSoundPlay seconds.
 */
using UnityEngine;

public class DragItemToTarget : MonoBehaviour {
	/*****VVV BASIC PART VVV*****/

		//Choose target
		public Collider2D target;

		//Move effect
		public bool useMoveEffect = true;
		//Scale effect
		public bool useScaleEffect = true;
		/// <summary>
		/// Applied by tween when useScaleEffect is on, otherwise set directly in OnTargetAction;
		/// both need scaleOnTarget.
		/// </summary>
		public Vector3 onTargetScale = Vector3.one;

		//Set sound on target
		public AudioClip soundPlay;
		public GameObject winffect;
		public float DelayTimeSoundPlay;

	/*****^^^ BASIC PART ^^^*****/

		//Move on target
		private Vector3 onTargetPos;
		public bool useRange = true;
		public bool useRangeByTargetSize = true;
		public Vector3 onTargetRangeByManual = Vector3.zero;
		/// <summary>
		/// Fractions of the target's bounds size. The default 0.25 on x scatters the landing point
		/// by up to a quarter of the target's width on each side.
		/// </summary>
		public Vector3 onTargetRangeByTargetSize = new Vector3(0.25f, 0,0);

		public bool useOffset = true;
		public bool useOffsetByTargetSize = true;
		public Vector3 onTargetOffsetByManual = Vector3.zero;
		public Vector3 onTargetOffsetByTargetSize = Vector3.zero;

		public bool scaleOnTarget;

		//rotation control
		public bool useNewRotation;
		public Vector3 newRotation = Vector3.zero;

		//Move to thing end point
		public bool useEndMovoNewPos;
		public Transform EndMoveNewPos;

		//Sprite Change mode
		public enum SPRITECHANGEMODE
		{
			changeOnTriggerEnter,
			changeOnDoneMove
		}
		public SPRITECHANGEMODE SpriteChangeMode = SPRITECHANGEMODE.changeOnDoneMove;
		//Set new sprite on change item
		public bool useNewSprite;
		public Sprite newSprite;

		//Set new parent
		public bool haveNewParent;
		public Transform newParent;


		Drag drag;
		Dragv2 drag2;

		bool isDone;

		//set Auto Destroy
		public bool DestroyOnDone;
		public bool DelColliderOnTarget;

		//set Active other thing
		public bool ActiveOtherOnTarget;
		public GameObject thing2Active;

		//Sorting control
		public bool useNewSorting;
		public int newSortingNum;
		public string newSortingName = string.Empty;

		public bool usePlayAnimationOnTarget;
		public Animator ani2Play;
		public int aniStage;

	// Use this for initialization
	void Start () 
	{
		drag = GetComponent<Drag>();
		drag2 = GetComponent<Dragv2>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(!enabled)return;

		if(isDone)return;
		
		// Matches only the exact collider assigned to target.
		if(other.Equals(target))
		{
			if(DelColliderOnTarget)
				collider2D.enabled = false;
			
			if(drag != null)
				drag.onGoal = true;
			if(drag2 != null)
				drag2.onGoal = true;

			Vector3 col2dPos = other.collider2D.bounds.center;

			float x = other.collider2D.bounds.size.x;
			float y = other.collider2D.bounds.size.y;
			float z = other.collider2D.bounds.size.z;

			Vector3 ranPos = Vector3.zero;

			if(useRange)
			{
				if(useRangeByTargetSize)
				{
					// Example: a target 2 units wide with fraction 0.25 gives a random x shift
					// between -0.5 and 0.5.
					ranPos.x = Random.Range(-x * onTargetRangeByTargetSize.x, x * onTargetRangeByTargetSize.x);
					ranPos.y = Random.Range(-y * onTargetRangeByTargetSize.y, y * onTargetRangeByTargetSize.y);
					ranPos.z = Random.Range(-z * onTargetRangeByTargetSize.z, z * onTargetRangeByTargetSize.z);
				}
				else
				{
					ranPos.x = Random.Range(-onTargetRangeByManual.x, onTargetRangeByManual.x);
					ranPos.y = Random.Range(-onTargetRangeByManual.y, onTargetRangeByManual.y);
					ranPos.z = Random.Range(-onTargetRangeByManual.z, onTargetRangeByManual.z);
				}
			}

			Vector3 offsetPos = Vector3.zero;
			if(useOffset)
			{
				if(useOffsetByTargetSize)
				{
					// Example: height 4 and fraction 0.1 raises the landing point by 0.4.
					offsetPos.x = x * onTargetOffsetByTargetSize.x;
					offsetPos.y = y * onTargetOffsetByTargetSize.y;
					offsetPos.z = z * onTargetOffsetByTargetSize.z;
				}
				else
				{
					offsetPos.x = onTargetOffsetByManual.x;
					offsetPos.y = onTargetOffsetByManual.y;
					offsetPos.z = onTargetOffsetByManual.z;
				}
			}

			// EndMoveNewPos ignores the spread and offset computed above.
			if(!useEndMovoNewPos)
				onTargetPos = col2dPos + ranPos + offsetPos;
			else
				onTargetPos = EndMoveNewPos.position;

			if(useMoveEffect)
			{
				// Spins about z by three full turns plus 0 to 29 degrees over 2 s. It first rises
				// to 2 units above the target's position over 1 s, then moves to the landing point
				// after a 1 s delay. Only that second move calls OnTargetAction.
				iTween.RotateTo(gameObject, new Vector3(0, 0, Random.Range(1080, 1110)), 2);
				
				iTween.MoveTo(gameObject, iTween.Hash("position", other.transform.position + Vector3.up * 2, "time", 1));
				iTween.MoveTo(gameObject, iTween.Hash("position", onTargetPos, "time", 1, "delay", 1, "oncomplete", "OnTargetAction"));
			}
			else
			{
				iTween.MoveTo(gameObject, iTween.Hash("position", onTargetPos, "time", 1, "oncomplete", "OnTargetAction"));
			}
			
			if(scaleOnTarget && useScaleEffect)
			{
				// Delayed 1 s so the scale change happens during the final move.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", onTargetScale, "time", 1, "delay", 1));
			}
			
			// The object moves with the target from now on, unless OnTargetAction later gives it
			// newParent.
			gameObject.transform.parent = other.transform;

			if(useNewSprite && SpriteChangeMode == SPRITECHANGEMODE.changeOnTriggerEnter )
			{
				GetComponent<SpriteRenderer>().sprite = newSprite;
			}
			
			if(soundPlay != null)
				Invoke("PlaySound", DelayTimeSoundPlay);

			// Removing Drag stops any further dragging or return; isDone blocks a second entry.
			Destroy(drag);
			isDone = true;
		}
	}
	
	/// <summary>
	/// Public because iTween calls it by name through oncomplete.
	/// </summary>
	public void OnTargetAction()
	{
		if(scaleOnTarget && !useScaleEffect)
		{
			transform.localScale = onTargetScale;
		}
		if(useNewSprite && SpriteChangeMode == SPRITECHANGEMODE.changeOnDoneMove )
		{
			GetComponent<SpriteRenderer>().sprite = newSprite;
		}

		if(useNewSorting)
		{
			GetComponent<SpriteRenderer>().sortingLayerName = newSortingName;

			GetComponent<SpriteRenderer>().sortingOrder = newSortingNum;

			// Each direct child is drawn one order above the parent and is expected to have a
			// SpriteRenderer.
			foreach(Transform go in transform)
			{
				go.GetComponent<SpriteRenderer>().sortingLayerName = newSortingName;
				
				go.GetComponent<SpriteRenderer>().sortingOrder = newSortingNum + 1;
			}
		}


		if(useNewRotation)
		{
			transform.localRotation = Quaternion.Euler(newRotation);
		}

		if(haveNewParent)
		{
			transform.parent = newParent;
		}

		if(ActiveOtherOnTarget)
		{
			thing2Active.SetActive(true);
		}

		if(usePlayAnimationOnTarget)
		{
			ani2Play.SetInteger("stage", aniStage);
		}

		// Done last so the other settings are applied first.
		if(DestroyOnDone)
			Destroy(gameObject);
	}

	public bool checkDone()
	{
		return isDone;
	}

	/// <summary>
	/// The clip plays at the world origin, and the effect spawns wherever the object is when the
	/// delay ends.
	/// </summary>
	void PlaySound()
	{
		if(soundPlay != null)
			AudioSource.PlayClipAtPoint(soundPlay, Vector3.zero);
		if(winffect != null)
			Instantiate(winffect, transform.position, Quaternion.identity);
	}
}
