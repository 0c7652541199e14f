/*
 * UpdateWater sets the water material's _Alpha to the current mix texture and _MainTex to the
 * yellow texture. FillWater tweens the water to full scale over one second when its x scale is
 * below 1.
 */
using UnityEngine;


public class UpdateWaterText : MonoBehaviour {

	public SpriteRenderer waterSR;


	public Texture textureWaterYellow;


	void Awake () {
	
	}
	

	public void UpdateWater () {
		
		waterSR.material.SetTexture("_Alpha",GameData.getTex());
		waterSR.material.SetTexture("_MainTex",textureWaterYellow);
		

	}

	public void FillWater()
	{


		if( waterSR.transform.localScale.x < 1 )
		{
			iTween.ScaleTo( waterSR.gameObject, Vector3.one, 1 );
		}

	}



	public void checkNext()
	{



	}
}
