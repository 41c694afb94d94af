/*
 * Spins the object about its local y axis at 60 degrees per second.
 */
using UnityEngine;

public class monetka : MonoBehaviour {

	void Update () {
	
        transform.Rotate(0, 60 * Time.deltaTime, 0);

	}
}
