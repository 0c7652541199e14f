/*
 * Each frame until done, checks that every checker renderer has at least one child. On the first
 * success it shows nextButton and hides thing2Hide, and it is latched so this happens once.
 */
using UnityEngine;

public class P2Manager : MonoBehaviour {

	public GameObject nextButton;

	public SpriteRenderer[] checker;

    public GameObject thing2Hide;

	bool isDone;

	void Start () {
	
	}
	

	void Update () {
	
		if( !isDone && checkWin () )
		{

			nextButton.SetActive(true);

			isDone = true;



            if (thing2Hide != null)
            {

                thing2Hide.SetActive(false);

            }

		}


	}




	bool checkWin()
	{
		foreach( SpriteRenderer sr in checker)
		{

			// cheker childcound == 0	
			if( sr.transform.childCount == 0 )
			{
				return false;
			}
		}

		// An empty checker array counts as complete straight away.
		return true;
	}
}
