using UnityEngine;

public class Play1Manager : MonoBehaviour {

	public SpriteRenderer[] srs; // the kem on on plate add on

	public GameObject nextButton;



	public GameObject waterCan;

	bool hasWater;


	void Start () {
	
	}
	

	/// <summary>
	/// Waits until waterCan has been active once. After that, the next button shows only when every
	/// srs renderer is disabled. An empty srs shows it at once.
	/// </summary>
	void Update () {
	


		if(!hasWater )// move from pen capukh to wate'
		{

			if( waterCan.activeSelf)
			{

				// Latched, so hiding waterCan later changes nothing.
				hasWater = true;
			}


			return;
		}




		foreach( SpriteRenderer sr in srs)
		{



			if( sr.enabled)
			{
				return;
			}


		}


		if(! nextButton.activeSelf )
		{
			nextButton.SetActive(true);
		}


		return;



	}


}
