/*
 * UpdateMixer copies the mix color cached by GameData to the particle and the cached look sprite
 * to every listed renderer.
 */
using UnityEngine;

public class MixerController : MonoBehaviour {


	public Particle par;
	public SpriteRenderer[] mixerSRs;




	void Start () {
	
	}
	

	void Update () {
	
	}

	public void UpdateMixer()
	{
		par.color = GameData.currentMixColor;

		
		foreach( SpriteRenderer sr in mixerSRs)
			{
				sr.sprite = GameData.currentMixerLook;
			}
	}

}
