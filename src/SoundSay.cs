/*
 * Say plays a random clip from sayThings and sets the Animator's "stage" to SayStageValue. After
 * the clip's length, aniBack resets stage to 0. isPlay makes calls during playback return without
 * effect.
 */
using UnityEngine;

public class SoundSay : MonoBehaviour
{


		public AudioClip[] sayThings;
		private Animator myAni;
		private float length2Back = 0;
		private bool isPlay;
		public int SayStageValue = 1;

		// Use this for initialization
		void Start ()
		{
				myAni = GetComponent<Animator> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void Say ()
		{
				if (isPlay) {
						return;
				}
				isPlay = true;
				audio.clip = sayThings [ Random.Range (0, sayThings.Length)];
				audio.Play ();
				length2Back = audio.clip.length;
				myAni.SetInteger ("stage", SayStageValue);
				// The clip length is read after the clip is assigned, so the animation returns
				// exactly when that clip ends.
				Invoke ("aniBack", length2Back);
		}

		public bool isSay(){
			return isPlay;
		}
		public void Smile(){
				if (isPlay) {
						return;
				}
		}

		void aniBack ()
		{
				isPlay = false;
				myAni.SetInteger ("stage", 0);
		}
}
