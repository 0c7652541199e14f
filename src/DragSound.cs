using UnityEngine;

/// <summary>
/// Plays the attached AudioSource only while the object is held.
/// </summary>
public class DragSound : MonoBehaviour {
	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() 
	{
		if(audio != null)
			audio.Play();
	}

	void OnMouseDrag() 
	{
		
	}
	
	void OnMouseUp() 
	{
		if(audio != null)
			audio.Stop();
	}
}
