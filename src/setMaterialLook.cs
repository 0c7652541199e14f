/*
 * On start, assigns myText as _MainTex on this object's SpriteRenderer material.
 */
using UnityEngine;

public class setMaterialLook : MonoBehaviour {

	public Texture myText;


	void Start () {
	
		GetComponent<SpriteRenderer>().material.SetTexture("_MainTex", myText);

	}


	void Update () {
	
	}
}
