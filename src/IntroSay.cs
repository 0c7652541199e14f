using UnityEngine;


/// <summary>
/// Plays a voice clip on one shared source and animates a mouth while the clip runs.
/// </summary>
public class IntroSay : MonoBehaviour {



	public AudioClip mySay; // add on when loading level
	public Sprite mySpriteSay;
	public Animator mySayAnimator;


	public bool DontDel = false;


	public SpriteRenderer srSay;

	float endTime = 2;





	public static AudioSource mySoundSource; // === all share a child gameobject speaekers icon Audio Source'




	void Start () 					{

				
		if( mySpriteSay != null)
		{
				srSay.sprite = mySpriteSay;
		}
	
		if( mySay != null )
		{

			// Stops the previous speaker so only one voice line sounds at a time. The static
			// source then becomes this object's own.
			if( mySoundSource != null)
			{
				mySoundSource.Stop();
				
			}

			if( audio != null) /// new Audio Source insstance'
			{
				

				mySoundSource = audio;
				
				mySoundSource.clip = mySay;
				mySoundSource.Play();
				
			}

			



			mySayAnimator.SetInteger("stage",1);
				
			// The object lives at least 2 seconds. A 1.2 s clip stays 2 s and a 3.5 s clip stays
			// 3.5 s. The mouth always stops at the clip length.
			if( mySay.length < 2 )
			{
				endTime = 2;
			}
			else 
			{

				endTime = mySay.length;
			}


			Invoke("StopMouth", mySay.length );
			
			
			if(!DontDel)
			{
				Destroy(this.gameObject, endTime);
			}
			
		}


		


	}


	void StopMouth()
	{
		mySayAnimator.SetInteger("stage",0);
	}


	
	// Update is called once per frame
	void Update () {

		

		


	}


}
