/*
 * Loads the scene named nameLever, either at Start when autoPlay is set or when the object is
 * clicked or OnClick is called. A click first plays the optional sound and raises the sorting
 * order of the sprite and its direct children by 10. The LoadLever coroutine then waits DelayTime,
 * pulses the object's scale, waits one second, destroys every object tagged "par" and every object
 * in thing2Destroy, and loads the scene through GameManager or through Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {

	public string nameLever;
	public AudioClip soundOnClick;
	public bool useLoad = false;
	public float DelayTime;
	public bool autoPlay = true;

	public GameObject[] thing2Destroy;

	// Use this for initialization
	void Start () {

		// Autoplay plays the sound but skips the sorting change and the enabled check that a click
		// goes through.
		if(!string.IsNullOrEmpty(nameLever) && autoPlay == true) {

			if(soundOnClick != null) {
				
				AudioSource.PlayClipAtPoint(soundOnClick, transform.position);
				
			}

			StartCoroutine(LoadLever());
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {

		if(this.enabled == false) {
			
			return;
		}
		
		if(!string.IsNullOrEmpty(nameLever)) {
			
			if(soundOnClick != null) {
				
				AudioSource.PlayClipAtPoint(soundOnClick, transform.position);
				
			}

				// Adding 10 to the sorting order draws the object and its direct children above
				// their earlier neighbours while the pulse plays.
				SpriteRenderer sr = GetComponent<SpriteRenderer>();

				if(sr != null) {
				sr.sortingOrder = sr.sortingOrder + 10;
				}


				foreach (Transform t in transform) {

						SpriteRenderer childSr = t.GetComponent<SpriteRenderer>();
						if(childSr != null) {
						childSr.sortingOrder = childSr.sortingOrder + 10;
						}


				}

			StartCoroutine(LoadLever());

		}

		else {

			Debug.Log("NO NAME LEVER");
		}
	}

	/// <summary>
	/// A public entry point for code that cannot send mouse events; it goes through the same checks
	/// as a click.
	/// </summary>
	public void OnClick () {
		Debug.Log("On Click" );
		OnMouseDown();

	}

	public void TestClick () {
		Debug.Log("You're test");
	}

	IEnumerator LoadLever () {

		yield return new WaitForSeconds(DelayTime);


		// A negative scale marks a mirrored sprite; those pulse toward -1.2 on that axis so the
		// mirroring is kept.
		if(transform.localScale.y > 0) {
			if(transform.localScale.x > 0) {

				iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.2f, "time", 1, "looptype", iTween.LoopType.pingPong));
			}

			else {

				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(-1,1,1) * 1.2f, "time", 1, "looptype", iTween.LoopType.pingPong));
			}
		}
		
		else {
			
			// The pulse aims at an absolute size of 1.2 on each axis, keeping only the signs. A
			// scale of (-2, 1, 1), for example, pulses toward (-1.2, 1.2, 1.2).
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(transform.localScale.x > 0 ? 1 : -1,-1,1) * 1.2f, "time", 1, "looptype", iTween.LoopType.pingPong));
		}

		// Gives the pulse one second to play before anything is destroyed or the scene changes.
		yield return new WaitForSeconds(1);


		GameObject[] pars = GameObject.FindGameObjectsWithTag("par");

		foreach(GameObject par in pars) {

			Destroy(par);
		}

		foreach (GameObject thing in thing2Destroy) {

			Destroy(thing);
		}

		// useLoad chooses GameManager.LoadLevel instead of Unity's Application.LoadLevel; both
		// receive the same scene name.
		if(useLoad == true) {
			GameManager.LoadLevel(nameLever);
		}

		else {

			Application.LoadLevel(nameLever);

		}
	}
}
