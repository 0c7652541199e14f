/*
 * Shows the dialogs container and plays the optional click sound. It then deactivates every child
 * of the container and activates myDialog, so one dialog is left visible when myDialog is among
 * those children.
 */
using UnityEngine;

public class ShowUIButton : MonoBehaviour {




	// show dialogs'
	public GameObject dialogs;


	// show on each dialogs'

	public GameObject myDialog;


	public AudioClip clickSound;



	void Start () {
	
	}
	

	void Update () {
	
	}


	public void clickAction()
	{


			dialogs.SetActive(true);



			if( clickSound != null)
			{
				AudioSource.PlayClipAtPoint(clickSound,Vector3.zero);


			}






			foreach(Transform child in dialogs.transform)
				{
						child.gameObject.SetActive(false);

				}


			// Comes after the loop, which would otherwise switch it straight back off.
			myDialog.SetActive(true);

	}
}
