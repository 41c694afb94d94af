/*
 * Swings the first child about its local Y axis toward ±35 degrees, flipping the target near each
 * end and moving slower the farther it is from centre.
 */
using UnityEngine;

public class AxeEffect : MonoBehaviour {

Transform osnTopor;
float currentAngle;
float speed = 30;
public float maxSpeed = 30;
public bool peremeshenie = true;
int plusUgol = 31;
 
void Start () {
osnTopor = transform.GetChild (0);
currentAngle = transform.GetChild(0).localEulerAngles.y;
	}
	
	void Update () {
		Ezdit ();
	}
	
	void Ezdit () {
		if (peremeshenie == true) {
			if (osnTopor.localRotation.y > 0.25f) {
				plusUgol = -35;
			} else if (osnTopor.localRotation.y < -0.25f) {
				plusUgol = 35;
			}
		}
		if (osnTopor.localRotation.y > 0) {
			// Speed falls with the quaternion y component: with maxSpeed 30 and y 0.2, speed is 30
			// - 20 = 10 degrees per second.
			speed = maxSpeed - osnTopor.localRotation.y * 100;
		} else {
			speed = maxSpeed + osnTopor.localRotation.y * 100;
		}
		currentAngle = Mathf.MoveTowards (currentAngle, plusUgol, speed * Time.deltaTime);
		osnTopor.localEulerAngles = new Vector3 (0, currentAngle, 0);
	}
}
