/*
 * Start refreshes the mix data and picks its slot, taken from the selected slot when
 * autoUpdateFromData is set. It then maps the slot to a shader type and builds this sprite from
 * inputText at that type. Finally it sets the material's _Alpha to the current mix texture.
 */
using UnityEngine;

public class OnKhay : MonoBehaviour {



	public int myIndex;// 0 to 3
	public Texture[] inputText;

	public bool autoUpdateFromData;


	Texture myText;


	void Start () {

		GameData.UpdateMix();


		if( autoUpdateFromData  )
		{


			myIndex = GameData.currentSelectShaderType;
		}


			SpriteRenderer sr = GetComponent<SpriteRenderer>();


			int index = GameData.currentShaderTypes[myIndex];

		// A negative shader type skips the texture swap, but _Alpha below is still set.
		if( index >=0  )
		{

			myText = inputText[index];
		
		
				sr.material.SetTexture("_MainTex", myText);
		
				// The cast needs the inputText entry to be a Texture2D; the 0.5 pivot centers the
				// sprite.
				sr.sprite  = Sprite.Create( (Texture2D) myText, new Rect( 0.0f,0.0f, myText.width, myText.height),  new Vector2(0.5f,0.5f) );
			}



		GetComponent<SpriteRenderer>().material.SetTexture("_Alpha", GameData.currentMixerTexture.texture);

	

	}
	


	void Update () {
	
	}
}
