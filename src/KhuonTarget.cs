using UnityEngine;

public class KhuonTarget : MonoBehaviour {



	/// <summary>
	/// -1 means nothing has been placed. Play2Update skips negative IDs, so that slot keeps its
	/// default shape.
	/// </summary>
	public int myID = -1; 


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	

}
