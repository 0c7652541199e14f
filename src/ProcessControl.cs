/*
 * Keeps the cook stage and a shared audio source in statics, which CookButton reads when the oven
 * is switched off. startCook and doneCook set the stage, and doneCook also shows the turn-off hint
 * and plays its clip. showSmoke and hideSmoke toggle the smoke object, which is hidden at start.
 */
using UnityEngine;

public class ProcessControl : MonoBehaviour {


	public enum COOKSTAGE
	{
		STARTCOOK,
		DONECOOK
	};


	public static COOKSTAGE myStage;                       

	public GameObject mySmoke;


	public GameObject lovs;


	public GameObject hintObject;
	public SpriteRenderer hint;
	

	public Sprite STurnOFF;



	public AudioClip soundTurnOff;


	public static AudioSource myAudio;






	void Start () {

	
		hideSmoke();

		// Static, so the ProcessControl that runs Start last owns the source that other scripts
		// play through.
		myAudio = audio;
	
	}
	

	void Update () {
	
	}




	public void showSmoke()
	{

		mySmoke.SetActive(true);
	}


	public void hideSmoke()
	{

		mySmoke.SetActive(false);


	}







	public void startCook()
	{
		myStage = COOKSTAGE.STARTCOOK;
	}



	public void doneCook()
	{


		myStage = COOKSTAGE.DONECOOK;


		hint.sprite = STurnOFF;


		myAudio.Stop();
		myAudio.clip = soundTurnOff;
		myAudio.Play();
		
		hintObject.SetActive(true);


	}




}
