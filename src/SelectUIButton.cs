/*
 * On click, records its type as the static myPlayGameMode, which DrawnFinalAddOn compares against.
 * It then hides the panel three levels up and acts by type. CHANGESPRITE swaps a sprite, DRAWN
 * sets the drawing texture DrawnFinal.muc, and SHOWFUNITEM shows an item plus the config dialog.
 * KEMPASTER enables the kem drawer with this button's color.
 */
using UnityEngine;

public class SelectUIButton : MonoBehaviour {




	public enum TYPE
	{
		DRAWN,
		CHANGESPRITE,
		SHOWFUNITEM,
		KEMPASTER

	};



	public TYPE myType;


	public Sprite sprite2Change;

	public SpriteRenderer target2Change;

	public Texture2D muc;




	/// <summary>
	/// The first non-null inputKem to reach Start claims this static, and nothing here clears it.
	/// </summary>
	public static DrawnFinal kem = null;

	public DrawnFinal inputKem;


	public Color myDrawnColor;


	RectTransform t;







	// in gameplay ..
	public static TYPE myPlayGameMode;









	void Start () {

		// Or Auto set in each layout !


		if (inputKem != null) 
			{

				if( kem == null )
				{
					kem = inputKem;

				}



			}
	}
	

	void Update () {
	
	}



	public void onClickAction()
	{


		myPlayGameMode = myType;


		// Needs three ancestor levels above the button; the panel at that level is the one hidden.
		transform.parent.parent.parent.gameObject.SetActive(false); // tat panel '


		switch( myType )
			{
		case TYPE.CHANGESPRITE :
			
			if (inputKem != null) 
				{
					inputKem.enabled = false;
				}
			// Clearing muc stops the textured drawing mode; only the DRAWN case sets it.
			DrawnFinal.muc = null;
			target2Change.sprite = sprite2Change;


			DialogSoundManager.SayGood();

			break;

		case TYPE.DRAWN :
			if (inputKem != null) 
			{
				inputKem.enabled = false;
			}
			DrawnFinal.muc = muc;


			DialogSoundManager.SayGood();
			break;

		case TYPE.SHOWFUNITEM:
				
				if (inputKem != null) 
				{
					inputKem.enabled = false;
				}
			
				DrawnFinal.muc = null;

				GameObject g = target2Change.gameObject;
				if(g != null )
					{
					

						g.SetActive(true);
						g.GetComponent<SpriteRenderer>().sprite = sprite2Change;

					}


				if( DialogConfig.configDialog != null)
					{

						DialogConfig.configDialog.SetActive(true);

					}



				DialogSoundManager.SayGood();

				break;


		case TYPE.KEMPASTER:

				DrawnFinal.muc = null;

				if (inputKem != null) 
					{
						inputKem.enabled = true;

					}
					// Alpha is forced to 1 so the drawer color is opaque whatever the inspector
					// value.
					myDrawnColor.a = 1;
					if (inputKem != null)
					{
						inputKem.GetComponent<SpriteRenderer>().color = myDrawnColor;
					}
				break;

				
		}



		
	}
	
}
