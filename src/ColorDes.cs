/*
 * Tests whether two colors are close by the length of their RGB difference, ignoring alpha.
 */
using UnityEngine;

public class ColorDes : MonoBehaviour
{

    public Color a, b;

   
    void Start()
    {
        Compare(a, b);
    }

    void Update()
    {

    }
    public static bool Compare(Color x, Color y)
    {
        Color dif = x - y;
        Vector3 color = new Vector3(dif.r, dif.g, dif.b);
        // Example: (1,0,0) against (0.95,0,0) gives a length of 0.05, which is under 0.1, so the
        // result is true.
        if (color.magnitude < 0.1f)
            return true;
        return false;
    }

}
