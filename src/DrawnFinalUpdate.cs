/*
 * On start, snaps to its parent's origin and gives its DrawnFinal the cover texture for the shader
 * type saved in the currently selected slot.
 */
using UnityEngine;

public class DrawnFinalUpdate : MonoBehaviour {


	// Update when Loading scene Layout.
	// Drawn ..



	public Texture2D[] inputText;


	DrawnFinal drawn;

	SpriteRenderer sr;


	void Start () {
		if (transform.parent != null)
				{
						transform.localPosition = Vector3.zero;
				}
				drawn = GetComponent<DrawnFinal> ();
				sr = GetComponent<SpriteRenderer> ();



				// Two-step lookup: with slot 2 selected, currentShaderTypes[2] holds a shader
				// type, and that type indexes inputText.
				Texture2D t = inputText [GameData.currentShaderTypes [GameData.currentSelectShaderType]];

				drawn.setCoverText (t);


	}
	

	void Update () {
	
	}
}
