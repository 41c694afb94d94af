/*
 * Rocks the object about its y axis at 60 degrees per second, reversing when the quaternion's y
 * component passes 0.1 or -0.1.
 */
using UnityEngine;

public class zvezda_podobr : MonoBehaviour {
    private bool pravo;
    void Update () {
        if (pravo)
            transform.Rotate (0, -60 * Time.deltaTime, 0);
        else
            transform.Rotate (0, 60 * Time.deltaTime, 0);
        if (transform.rotation.y > 0.1f)
            pravo = true;
        else if (transform.rotation.y < -0.1f)
            pravo = false;
    }
}
