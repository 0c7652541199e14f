using UnityEngine;

public class DrawnFinalAddOn : MonoBehaviour {
	

	public SelectUIButton.TYPE myType;

				
	DrawnFinal f;
				

	void Start () {


		// If TYPE is Drawn ..
		// quick disabled .. if defferer with current game control mode (Drawn or ...) setting '

		f = GetComponent<DrawnFinal>();



	}
	

	/// <summary>
	/// Every frame, enabled follows whether myType equals the mode last chosen in SelectUIButton.
	/// Outside changes are undone next frame.
	/// </summary>
	void Update () {


		if( myType != SelectUIButton.myPlayGameMode )
		{
			// DISABLED 
			if( f.enabled )
				{
						f.enabled = false;
				} 
		}
		else 
		{
			if( !f.enabled )
				{
					f.enabled = true;
				}
		}

	
	}
}
