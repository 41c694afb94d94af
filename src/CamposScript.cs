/*
 * Passes a position number to the integer parameter pos on the camera's Animator; Start must run
 * before GoPos.
 */
using UnityEngine;

public class CamposScript : MonoBehaviour {
public Transform cam;
Animator anima;
 
void Start () {
		anima = cam.GetComponent<Animator> ();
	}
	
	void Update () {
		
	}
	
	public void GoPos (int pos) {
		anima.SetInteger ("pos",pos);
	}
}
