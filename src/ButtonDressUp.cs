/*
 * Lets each click on this object cycle to the next sprite in dresses and put it on dressTarget.
 * Awake builds a hidden child renderer, temp, that carries the chosen sprite and a spawned effect.
 * OnMouseDown fills temp, then either tweens it onto the target or applies the change at once.
 * ChangeSprite then toggles the show and hide lists, plays the sound, assigns the sprite and sends
 * temp back. The enabled state of temp's renderer marks a change as pending.
 */
using UnityEngine;

public class ButtonDressUp : MonoBehaviour
{
		public SpriteRenderer dressTarget;
		public Sprite[] dresses;
		/// <summary>
		/// Starts at -1 so the first click raises it to 0 and shows dresses[0].
		/// </summary>
		private int index = -1;
		private GameObject effect;
		public GameObject effecttemp;
		public AudioClip sound;
		public SpriteRenderer[] thing2Show;
	 	public float timeFly = 1f;
		public bool useFly = true;
		public SpriteRenderer[] thing2Hide;
		private Vector3 startPos;
		private GameObject temp;
		private SpriteRenderer tempsr;
		void Awake ()
		{
				// The child is placed at this object's position before it is parented, and that
				// local position is kept in startPos as the point every flight starts from.
				temp = new GameObject ("temp");
				tempsr = temp.AddComponent<SpriteRenderer> ();
				tempsr.enabled = false;
				tempsr.sortingLayerName = "OverEffect";
				temp.transform.position = transform.position;
				temp.transform.parent = transform;
				startPos = temp.transform.localPosition;
		}
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnMouseDown ()
		{
				Debug.Log ("BKM");
				// Sent back to the start on each click, so a click during a flight starts a fresh
				// flight from the button.
				temp.transform.localPosition = startPos;
				index++;
				// Wraps around: with 3 dresses, index goes 2 to 3 and is reset to 0.
				if (index >= dresses.Length) {
						index = 0;
				}
				tempsr.sprite = dresses [index];
				effect = (GameObject)Instantiate (effecttemp, temp.transform.position, effecttemp.transform.rotation);
				effect.transform.parent = temp.transform;
				tempsr.enabled = true;
				if (useFly) {
						iTween.MoveTo (temp, iTween.Hash ("position", dressTarget.transform.position, "time", timeFly, "oncomplete", "ChangeSprite", "oncompletetarget", gameObject));
						// Fires after the same timeFly as the tween, so the change happens even if
						// the tween's oncomplete never arrives.
						Invoke ("ChangeSprite", timeFly);
				} else {
						ChangeSprite ();
				}

		
		
		}

		public void ChangeSprite ()
		{
				// With useFly both the tween's oncomplete and the timed Invoke call this; the
				// first hides the flying sprite, so the second returns here.
				if (!tempsr.enabled) {
						return;
				}
				showThings ();
				hideThings ();
				if (sound != null) {
						AudioSource.PlayClipAtPoint (sound, transform.position);
				}

				
				// Unparented so the effect stays where the flight ended when temp is moved back to
				// startPos.
				effect.transform.parent = null;
				tempsr.enabled = false;
				dressTarget.sprite = dresses [index];
				temp.transform.localPosition = startPos;
		}

		void showThings ()
		{
				foreach (SpriteRenderer s in thing2Show) {
						s.enabled = true;
				}
		}

		void hideThings ()
		{
				foreach (SpriteRenderer s in thing2Hide) {
						s.enabled = false;
				}
		}
}
