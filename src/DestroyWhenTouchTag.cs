/*
 * Fades a sprite while an object tagged targetTag keeps moving inside its trigger, and destroys
 * the sprite's object when the fade is done. Each stay call where the toucher moved more than 0.1
 * units (z ignored) plays the audio and lowers alpha by 0.01. Leaving the trigger stops the audio.
 */
using UnityEngine;

public class DestroyWhenTouchTag : MonoBehaviour {
	public string targetTag = "WaterKill";
	public GameObject wineffect;

	private Vector3 prePos;
	SpriteRenderer sr;

	void Start () 
	{
		sr = GetComponent<SpriteRenderer>();
	}
	

	void Update () 
	{
	
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(!enabled)return;

		if( other.gameObject.tag == targetTag ) 
		{
			
			Vector3 target = other.transform.position;
			target.z = 0;
			if(Vector3.Distance(target, prePos) > 0.1f)
				UpdateMi();

			prePos = target;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(!enabled)return;

		if( other.gameObject.tag == targetTag ) 
		{
			if(audio != null)
			{
				if(audio.isPlaying)
					audio.Stop();
			}
		}
	}

	void UpdateMi()
	{
		if(audio != null)
		{
			if(!audio.isPlaying)
				audio.Play();
		}

		Color srcolor = sr.color;
		srcolor.a -= 0.01f;
		// From alpha 1 it takes about 70 steps to fall below 0.3. At that point wineffect is
		// spawned and the object is destroyed.
		if(srcolor.a >= 0.3f)
			sr.color = srcolor;
		else
		{
			if(wineffect != null)
			{
				Instantiate(wineffect, transform.position, Quaternion.identity);
			}
			Destroy(gameObject);
		}
	}
}
