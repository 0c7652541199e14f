/*
 * Toggles an oven by swapping between the on and off sprites, but only while the door holds a
 * child and its animator is at stage 0. Turning the oven off freezes processsBar and picks a hint
 * and clip from ProcessControl.myStage and from the smoke object. The clip plays through the
 * shared ProcessControl.myAudio. Turning it on hides the hint and restarts the bar animation.
 */
using UnityEngine;

public class CookButton : MonoBehaviour {


	public Sprite sOn;
	public Sprite sOff;

	public Animator doorAnimator;


	public Animator processsBar;


	public GameObject smokeO;
	
	SpriteRenderer sr;



	public GameObject nextButton;


	public GameObject myHint;


	//@add audio.....

	public AudioClip soundonClick;


	public SpriteRenderer hintDislay;

	// danh rieng hint,..

	public Sprite STurnOn;


	public Sprite STurnOff;


	public Sprite SnotBaked;


	public Sprite SGreat;



	public Sprite SBurned;



	public AudioClip soundTurnOff;


	public AudioClip soundNotBake;


	public AudioClip soundGreat;


	public AudioClip soundBurn;





	void Start () {

		sr = GetComponent<SpriteRenderer>();
	
	}
	

	void Update () {
	
	}

	void OnMouseDown()
	{


		// A click counts only when something is parented under the door and the door animator
		// reports stage 0.
		if (doorAnimator.transform.childCount >= 1 && doorAnimator.GetInteger("stage") == 0 )
		{

				// The sprite shown is the on/off state, so finding sOn means the oven is running
				// and this branch turns it off.
				if( sr.sprite == sOn )
					{

						audio.Stop();

					AudioSource.PlayClipAtPoint (soundonClick, Vector3.zero);




					sr.sprite = sOff;
						// Speed 0 pauses the bar where it is instead of resetting it, and the on
						// branch sets speed back to 1.
						processsBar.speed = 0;


					// Uses ProcessControl.myAudio, which is null until a ProcessControl has run
					// Start.
					if( ProcessControl.myStage == ProcessControl.COOKSTAGE.STARTCOOK)
							{
													
													hintDislay.sprite = SnotBaked;
													ProcessControl.myAudio.Stop();
													ProcessControl.myAudio.clip = soundNotBake;
													ProcessControl.myAudio.Play();

													myHint.SetActive(true);

									

							}




												if( ProcessControl.myStage == ProcessControl.COOKSTAGE.DONECOOK )
														{
															// Smoke still active when the oven is turned off
															// means it cooked too long, so the burned hint
															// plays; otherwise the great hint plays and
															// nextButton appears.
															if( !smokeO.activeSelf )
																{

																	hintDislay.sprite = SGreat;
																	ProcessControl.myAudio.Stop();
																	ProcessControl.myAudio.clip = soundGreat;
																	ProcessControl.myAudio.Play();
																	myHint.SetActive(true);



																	if( !nextButton.activeSelf)
																		{
																	
																		nextButton.SetActive(true);
																		}

						
																}
															else 
																{
																
																	hintDislay.sprite = SBurned;
																	ProcessControl.myAudio.Stop();
																	ProcessControl.myAudio.clip = soundBurn;
																	ProcessControl.myAudio.Play();
																	myHint.SetActive(true);
																
																}



														


														}





								// Smoke is hidden only after the verdict above has been read from
								// it.
								smokeO.SetActive(false);
					}
						else 
					{
				

							myHint.SetActive(false);
						
							audio.Play();
							AudioSource.PlayClipAtPoint (soundonClick, Vector3.zero);



					
						sr.sprite = sOn;     
						// play amiton add
						processsBar.SetInteger("stage", 2 );
							processsBar.speed = 1;

	
						
				}
		}

	}
}
