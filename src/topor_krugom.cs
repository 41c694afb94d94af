/*
 * Spins the object about its local z axis at speerdot degrees per second.
 */
using UnityEngine;

public class topor_krugom : MonoBehaviour {
    public float speerdot = 90;

	void Update () {
        transform.Rotate(0, 0, speerdot * Time.deltaTime);
    }
}
