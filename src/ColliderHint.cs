/*
 * Pulses a sprite's scale as a hint while its 2D collider is enabled, and resets it when hints are
 * off. Start records the local start position and has ScaleDo run every timeUpdate seconds.
 * ScaleDo flips the target scale between one and 1.1 on x and y. Update eases the real scale
 * toward that target and copies it to otherThing when controlOther is set. The static globalShow
 * is shared by all instances: one moved off its start position turns hints off for every instance,
 * and one sitting at its start turns them back on.
 */
using UnityEngine;

public class ColliderHint : MonoBehaviour {
	bool canShow;


	enum HINTMODE
	{
		color,
		scale,


	};

	/// <summary>
	/// Static, so every instance shares the same mode; nothing here changes it from scale.
	/// </summary>
	static HINTMODE hintMode = HINTMODE.scale;

	static bool useStartPosRule = true;
	[HideInInspector]public static bool globalShow = true;

	public bool controlOther;
	public GameObject otherThing;

	Vector3 targetScale;
	Vector3 tempScale;
	 
	SpriteRenderer sr;

	static float timeUpdate = 0.5f;

	Vector3 startPos;

	void Start () 
	{
		targetScale = Vector3.one;
		tempScale = Vector3.one;
		sr = GetComponent<SpriteRenderer>();

		startPos = transform.localPosition;

		InvokeRepeating("ScaleDo", 0, timeUpdate);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// canShow follows collider2D.enabled each frame, so disabling the collider stops the hint.
		if(collider2D.enabled == false)
		{
			if( canShow == true )
				canShow = false;
		} 
		else
		{
			if(canShow == false)
				canShow = true;
		}

		if(useStartPosRule)
		{
			if( transform.localPosition != startPos)
				globalShow = false;

			if(globalShow == false)
			{
				if(transform.localPosition == startPos)
					globalShow = true;
			}
		}



		if(globalShow == false)
			canShow = false;

		


		if( canShow == false || globalShow == false)
		{
			if(transform.localScale != Vector3.one)
				transform.localScale = Vector3.one;

			if(sr.color != Color.white)
				sr.color = Color.white;
		}
		else
		{

			if(hintMode == HINTMODE.scale)
			{
				// Lerp by 0.1 per frame. Going from 1 toward 1.1 gives 1.01, then 1.019, so the
				// speed depends on frame rate.
				tempScale = Vector3.Lerp(transform.localScale, targetScale, 0.1f);
				transform.localScale = tempScale;
				if(controlOther)
				{
					otherThing.transform.localScale = tempScale;
				}
			}
		}

		
	}
	void ScaleDo()
	{
		// While hidden the target is not toggled, so it keeps its last value.
		if(canShow == false)return;
		if(hintMode == HINTMODE.scale)
		{
			if(targetScale == Vector3.one)
				targetScale = new Vector3(1.1f, 1.1f, 1);
			else
				targetScale = Vector3.one;
		}
		
		
		if(hintMode == HINTMODE.color)
		{
			if(sr.color == Color.white)
				sr.color = Color.gray;
			else
				sr.color = Color.white;
		}
	}
}
