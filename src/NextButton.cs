/*
 * Waits for its first child to become active; that child is hidden in Start. On the first frame
 * the child is active, it spawns the optional win effects once. It then starts an endless iTween
 * loop that moves the object from 0.15 units left of its start back to the start every second.
 */
using UnityEngine;

public class NextButton : MonoBehaviour
{
		private GameObject checker;
		private bool isDone;
		public GameObject winEffect;
		public GameObject WinScreenEffect;
		private Vector3 startPos;
		// Use this for initialization
		void Start ()
		{
				checker = transform.GetChild (0).gameObject;
				checker.SetActive (false);
				isDone = false;
				startPos = transform.position;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (!isDone && checker.activeSelf) {
						isDone = true;
						if (winEffect != null) {
								Instantiate (winEffect, transform.position, Quaternion.identity);
						}
						if (WinScreenEffect != null) {
							Instantiate(WinScreenEffect,WinScreenEffect.transform.position, Quaternion.identity);
						}

						// Shifted left first so the looping MoveTo has a distance to cover back to
						// startPos.
						transform.position = startPos - new Vector3(0.15f,0,0);
						iTween.MoveTo(gameObject, iTween.Hash("position",startPos,"time", 1,"looptype", iTween.LoopType.loop));
				
				}
		}
}
