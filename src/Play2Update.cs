/*
 * A click copies the four molds' IDs into GameData.currentShaderTypes; slots whose target still
 * holds a negative ID keep their previous type, and khuons needs at least four entries.
 */
using UnityEngine;

public class Play2Update : MonoBehaviour {



	public KhuonTarget[] khuons;



	void Start () {
	
	}
	

	void Update () {
	
	}

	// need to manager four ..
	void OnMouseDown()
	{

		// 0 1 2 3


		for(int i=0; i<4;i++)
		
				{
		
					int myID = khuons[i].myID ;
		
		
					if (myID >= 0)
					{
						GameData.currentShaderTypes[i] = myID; // save data here 
					}
		
		
				}

	}
}
