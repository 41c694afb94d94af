/*
 * Slides the object along its local y axis at speed units per second.
 */
using UnityEngine;

public class plastina_verh_vniz : MonoBehaviour {

    public float speed = 1;

	void Update () {
        transform.Translate(0, speed * Time.deltaTime, 0);
	}
}
