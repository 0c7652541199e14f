using UnityEngine;

public class DisablePen : MonoBehaviour {




	public DrawnFinal[] pens;

	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// DrawnFinalAddOn re-enables any pen whose type matches the current mode on its next Update.
	/// </summary>
	public void DisPen()
	{
		foreach( DrawnFinal f in pens)
			{



				f.enabled = false;


			}
	}

}
