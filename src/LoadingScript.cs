/*
 * Runs a timed loading screen. Over TimeToLoad seconds the sprite is recut each second from the
 * original, and an interstitial is requested at second 5. When the loop ends, the scene named in
 * GameManager.nextLevelname is loaded, or scene 0 if none is set. The banner is hidden on Start
 * and shown again when this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour
{

		private Sprite tempSprite;
		private SpriteRenderer sr;
		private static int numAdsShow =0;
		private static int totalShow;
		private  int TimeToLoad = 7;
		// Use this for initialization
		void Start ()
		{
				MyAdsManager.HideBanner ();
				sr = GetComponent<SpriteRenderer> ();
				tempSprite = sr.sprite;
				StartCoroutine (CallTimeCount ());
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public IEnumerator CallTimeCount ()
		{		

				for (int i = 1; i <= TimeToLoad; i++) {
						Debug.Log (i + " s");
						yield return new WaitForSeconds (1);
						// The third argument grows by 1/TimeToLoad per second: with 7, it is about
						// 0.14 after one second and 1.0 after the seventh.
						sr.sprite = SpriteCutter.Cut (tempSprite, 1, i * (1f / TimeToLoad), new Vector2 (0, 0));
						if(i == 5){
							MyAdsManager.ShowInterStitial();
						}


				}
				Debug.Log ("LOAD DONE");
				if (GameManager.nextLevelname != null) {
						Application.LoadLevel (GameManager.nextLevelname);
				} else {
						Application.LoadLevel (0);
				}
		}

		public void showInterStitial(){
			// The static counter lasts across scene loads, so this path requests at most 4
			// interstitials. totalShow counts every call.
			if(numAdsShow<4){
				numAdsShow++;
				MyAdsManager.ShowInterStitial ();
			}
			totalShow ++;
		}
		public void NextScene(){
			Application.LoadLevel (GameManager.nextLevelname);
		}
		void OnDestroy(){
			MyAdsManager.ShowBanner ();
		}
}
