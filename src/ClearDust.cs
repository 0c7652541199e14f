using UnityEngine;

/// <summary>
/// A dusty area. Its children are the spots, each wiped away by DestroyWhenTouchTag.
/// </summary>
public class ClearDust : MonoBehaviour {

	public bool checkDone()
	{
		return transform.childCount == 0;
	}
}
