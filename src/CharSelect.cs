/*
 * Carries a character choice between scenes through one static field. A SET instance stores its
 * own myChar there when clicked and spawns the effect at its position. A GET instance reads the
 * field in Start and spawns the matching prefab at the world origin.
 */
using UnityEngine;

public class CharSelect : MonoBehaviour {



	public enum CAA
	{
		A,
		E,
		S
	};



	public enum ACTION
	{
		GET,
		SET
	};


	public CAA myChar;

	public ACTION myAction;




	/// <summary>
	/// Static, so the value survives scene loads; until a SET instance is clicked it holds the enum
	/// default A.
	/// </summary>
	static CAA currentChar;


	public GameObject A;

	public GameObject E;

	public GameObject S;


	public GameObject effect;


	void Start () {
	
		if( myAction == ACTION.GET)
			{

				switch(currentChar)
				{
				case CAA.A :
					
					Instantiate(A, Vector3.zero, Quaternion.identity);
						break;
				
				case CAA.E :
					
					Instantiate(E, Vector3.zero, Quaternion.identity);
					break;
				
				case CAA.S :
					
					Instantiate(S, Vector3.zero, Quaternion.identity);
					break;


				}
					   
			}
	}
	

	void Update () {
	
	}

	void OnMouseDown()
	{
		if( myAction == ACTION.SET)
			{

				currentChar 	= myChar;


				Instantiate( effect, transform.position, Quaternion.identity );


			}
	}

}
