/*
 * Publishes the inspector clips through a static array in Start, so SayGood can play a random one
 * at the origin on about half of its calls.
 */
using UnityEngine;

public class DialogSoundManager : MonoBehaviour {



	public AudioClip[] soundInputs;


	public static AudioClip[] s;


	void Start () {
		s = soundInputs;
	}
	

	void Update () {
	
	}


	public static void SayGood()
	{


		// random sound;


		if( Random.Range(0,2) == 0)
		{
			AudioSource.PlayClipAtPoint(s[Random.Range(0,s.Length)], Vector3.zero );
		}

		return;
	}


}
