/*
 * Hides a dragged object when it touches its target and starts an action in its place. The target
 * is matched either by collider reference or by tag, depending on targetmode. On a match it sets
 * onGoal on Drag, disables its own collider, sprite and children, and optionally disables the
 * colliders of objects tagged buttonsTab. It then either activates onTargetAction or sets the
 * "stage" integer on onTargetAnimator. After time2enableBack seconds, ComeBack restores the object
 * and resets Drag unless delOnTarget is set, and ActiveButtonBack re-enables the buttons.
 */
using UnityEngine;

public class DragNPlayObject : MonoBehaviour {
	public enum ActionMode
	{
		ActiveObject,
		ChangeAnimaionStage
	}
	public ActionMode actionMode;
	public GameObject onTargetAction;
	public Animator onTargetAnimator;
	public int onTargetAnimatorStage;


	public Collider2D target;
	public string targetTag;

	public enum TargetMode
	{
		BYCOL,
		BYTAG
	}
	public TargetMode targetmode;

	Drag drag;
	SpriteRenderer sr;

	public bool delOnTarget;
	public float time2enableBack = 3;

	//disable buttons control
	public bool disableButtonsOnAction;
	public string buttonsTab = "ButtonItem";
	public GameObject thing2EnableOnDone;

	// Use this for initialization
	void Start () 
	{
		// Kept hidden until the action shows it.
		if(onTargetAction != null)
			onTargetAction.SetActive(false);

		drag = GetComponent<Drag>();
		sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(targetmode == TargetMode.BYCOL)
		{
			if(other == target)
			{
				OnTriggerEnter2DEvent(other);

			}
		}
		
		if(targetmode == TargetMode.BYTAG)
		{
			if(other.tag.Equals(targetTag))
			{
				OnTriggerEnter2DEvent(other);
				
			}
		}
	}

	void OnTriggerEnter2DEvent(Collider2D other)
	{
		if(drag != null)
			drag.onGoal = true;
		
		collider2D.enabled = false;

		if(disableButtonsOnAction)
		{
			// FindGameObjectsWithTag returns only active objects, so inactive buttons are left as
			// they are.
			GameObject[] g = GameObject.FindGameObjectsWithTag(buttonsTab);
			foreach(GameObject go in g)
			{
				if(go.collider2D != null)
					go.collider2D.enabled = false;
			}
		}
		
		if(sr != null)
			sr.enabled = false;
		
		if(transform.childCount > 0)
		{
			foreach(Transform food in transform)
			{
				food.gameObject.SetActive(false);
			}
		}
		
		if(actionMode == ActionMode.ActiveObject)
			onTargetAction.SetActive(true);

		if(actionMode == ActionMode.ChangeAnimaionStage)
			onTargetAnimator.SetInteger("stage", onTargetAnimatorStage);
		
		// With delOnTarget the object stays hidden and Drag is never reset.
		if(!delOnTarget)
			Invoke("ComeBack", time2enableBack);

		if(disableButtonsOnAction)
			Invoke("ActiveButtonBack", time2enableBack);
	}
	
	void ComeBack()
	{
		if(actionMode == ActionMode.ActiveObject)
			onTargetAction.SetActive(false);
		
		if(drag != null)
			drag.Reset();
		collider2D.enabled = true;
		
		if(sr != null)
			sr.enabled = true;
		
		if(transform.childCount > 0)
		{
			foreach(Transform food in transform)
			{
				food.gameObject.SetActive(true);
			}
		}
	}

	void ActiveButtonBack()
	{
		if(disableButtonsOnAction)
		{
			GameObject[] g = GameObject.FindGameObjectsWithTag(buttonsTab);
			foreach(GameObject go in g)
			{
				// Buttons whose renderer is hidden keep their collider off, so they stay
				// unclickable.
				if(go.GetComponent<SpriteRenderer>() != null)
				{
					if ( !go.GetComponent<SpriteRenderer>().enabled )
						continue;
				}
				
				if(go.collider2D != null)
					go.collider2D.enabled = true;
				// Runs inside the loop, so it happens only if at least one button passes the
				// renderer check.
				if(thing2EnableOnDone != null)
					thing2EnableOnDone.SetActive(true);
			}
		}
	}
}
