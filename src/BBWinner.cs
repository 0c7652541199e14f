/*
 * Scatters each child just below the view at a random x between -2 and 2, and gives it negative
 * gravity so it floats upward.
 */
using UnityEngine;

public class BBWinner : MonoBehaviour
{


    void Start()
    {
        foreach (Transform child in this.transform)
        {
            Vector3 tempPos = child.position;
            tempPos.x = Random.Range(-2f, 2f);
            tempPos.y = -6.1f;
            child.position = tempPos;
            child.rigidbody2D.gravityScale = Random.Range(-0.3f, -0.1f);
        }
    }

    void Update()
    {

    }
}
