/*
 * Nudges the object 0.03 units from its starting local position toward the mouse, and on level
 * "Play3" restores that position and removes itself.
 */
using UnityEngine;

public class EyeController : MonoBehaviour {
	Vector3 center;

	// Use this for initialization
	void Start () {
		center = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "Play3"){
			transform.localPosition = center;
			Destroy(this);
			return;
		}
		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mouse.z = 0;
		// The start position is local, so it is converted to world space through the parent before
		// comparing with the mouse.
		Vector3 direction = (mouse-(transform.parent == null ? center : transform.parent.TransformPoint(center)));
		direction /= direction.magnitude;
		direction *= 0.03f;
		transform.localPosition = center+direction;
	}
}
