/*
 * On start, moves a parented object onto its parent's origin; an object with no parent stays where
 * it is.
 */
using UnityEngine;

public class CenterCan : MonoBehaviour {


    void Start()
    {
        if (this.transform.parent != null)
        {
            this.transform.localPosition = Vector3.zero;
        }
    }
	
	void Update () {
	
	}
}
