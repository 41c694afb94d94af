/*
 * Breaks the object apart in two stages driven by a timer: on the first Update it hides its own
 * mesh and shows five pieces, and once razlom seconds have passed it drops its collider, hides a
 * sixth child and launches the five pieces as physics bodies that are destroyed 3 seconds later.
 * The component then disables itself, so each stage runs once.
 */
using UnityEngine;

public class kamenuka_razlom : MonoBehaviour {
	Transform tr1;
	Transform tr2;
	Transform tr3;
	Transform tr4;
	Transform tr5;
	float rand1;
	float otschet = 0f;
	public float razlom = 1f;
	/// <summary>
	/// These flags guard the two stages so each runs at most once; stadiya2 starts false by
	/// default.
	/// </summary>
	bool stadiya1 = false;
	bool stadiya2;
	
	void Start () {
		
		tr1 = transform.GetChild(0);
		tr2 = transform.GetChild(1);
		tr3 = transform.GetChild(2);
		tr4 = transform.GetChild(3);
		tr5 = transform.GetChild(4);
		// Child 5 is moved far away at start and deactivated in the second stage.
		transform.GetChild(5).position = new Vector3(100,100,100);
		
		// A whole number from -4 to 3 (int overload), fixed for the object's life and shared by
		// all five pushes.
		rand1 = Random.Range(-4, 4);
	}
	
	void Update () {
		otschet = otschet + Time.deltaTime;

		if(!stadiya1){
			transform.GetComponent<MeshRenderer>().enabled = false;
			stadiya1 = true;
			tr1.gameObject.SetActive(true);
			tr2.gameObject.SetActive(true);
			tr3.gameObject.SetActive(true);
			tr4.gameObject.SetActive(true);
			tr5.gameObject.SetActive(true);
			
		}
		
		
		// With razlom = 1, the pieces are shown static for about one second, and they are launched
		// on the first frame the timer exceeds it.
		if(!stadiya2 && otschet > razlom){

			stadiya2 = true;

			transform.GetComponent<MeshCollider>().enabled = false;
			transform.GetChild(5).gameObject.SetActive(false);

			tr1.GetComponent<Rigidbody>().isKinematic = false;
			tr2.GetComponent<Rigidbody>().isKinematic = false;
			tr3.GetComponent<Rigidbody>().isKinematic = false;
			tr4.GetComponent<Rigidbody>().isKinematic = false;
			tr5.GetComponent<Rigidbody>().isKinematic = false;

			tr1.GetComponent<Rigidbody>().AddForce(new Vector3(-rand1,0,-3),ForceMode.Impulse);
			tr2.GetComponent<Rigidbody>().AddForce(new Vector3(rand1,0,-3),ForceMode.Impulse);
			tr3.GetComponent<Rigidbody>().AddForce(new Vector3(-rand1,0,3),ForceMode.Impulse);
			tr4.GetComponent<Rigidbody>().AddForce(new Vector3(rand1,0,3),ForceMode.Impulse);
			tr5.GetComponent<Rigidbody>().AddForce(new Vector3(-rand1,0,3),ForceMode.Impulse);

			tr1.GetComponent<Rigidbody>().AddTorque(new Vector3(-3,0,3),ForceMode.Impulse);
			tr2.GetComponent<Rigidbody>().AddTorque(new Vector3(3,0,-3),ForceMode.Impulse);
			tr3.GetComponent<Rigidbody>().AddTorque(new Vector3(-3,0,3),ForceMode.Impulse);
			tr4.GetComponent<Rigidbody>().AddTorque(new Vector3(3,0,-3),ForceMode.Impulse);
			tr5.GetComponent<Rigidbody>().AddTorque(new Vector3(-3,0,3),ForceMode.Impulse);

			Destroy(tr1.gameObject, 3f);
			Destroy(tr2.gameObject, 3f);
			Destroy(tr3.gameObject, 3f);
			Destroy(tr4.gameObject, 3f);
			Destroy(tr5.gameObject, 3f);

			this.enabled = false;
		}
		
	}
}
