/*
 * Greys out a level-select sprite and its direct children, and turns off its collider, when
 * myLevel is above the "Level" value saved in PlayerPrefs, which is 0 if it was never saved.
 */
using UnityEngine;

public class LoadLevelChoose : MonoBehaviour {

	public int myLevel;
	private int currentLevel;

	// Use this for initialization
	void Start () {
	
		currentLevel = PlayerPrefs.GetInt("Level");

		if(myLevel > currentLevel) {

			UpdateColor();
			if(collider2D != null) {
				collider2D.enabled = false;
			}

		}

	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

	private void UpdateColor () {

		GetComponent<SpriteRenderer>().color = Color.gray;
		foreach (Transform t in transform) {

			t.GetComponent<SpriteRenderer>().color = Color.gray; 
		}
	}
}
