/*
 * On start, breaks the object apart: its four children become physics bodies, are pushed and spun
 * outward, and are destroyed after 2 seconds, while the parent's own mesh and collider are
 * switched off.
 */
using UnityEngine;

public class kamenuka : MonoBehaviour {
	
	
	
	void Start () {
		transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
		transform.GetChild(1).GetComponent<Rigidbody>().isKinematic = false;
		transform.GetChild(2).GetComponent<Rigidbody>().isKinematic = false;
		transform.GetChild(3).GetComponent<Rigidbody>().isKinematic = false;
		
		// The int overload gives a whole number from -4 to 3, so the sideways push varies per
		// spawn; children 0 and 3 get the opposite sign to children 1 and 2.
		float rand1 = Random.Range(-4, 4);

		// Children 0 and 1 are pushed toward negative z, children 2 and 3 toward positive z.
		transform.GetChild(0).GetComponent<Rigidbody>().AddForce(new Vector3(-rand1,0,-3),ForceMode.Impulse);
		transform.GetChild(1).GetComponent<Rigidbody>().AddForce(new Vector3(rand1,0,-3),ForceMode.Impulse);
		transform.GetChild(2).GetComponent<Rigidbody>().AddForce(new Vector3(rand1,0,3),ForceMode.Impulse);
		transform.GetChild(3).GetComponent<Rigidbody>().AddForce(new Vector3(-rand1,0,3),ForceMode.Impulse);

		transform.GetChild(0).GetComponent<Rigidbody>().AddTorque(new Vector3(3,0,-3),ForceMode.Impulse);
		transform.GetChild(1).GetComponent<Rigidbody>().AddTorque(new Vector3(0,3,3),ForceMode.Impulse);
		transform.GetChild(2).GetComponent<Rigidbody>().AddTorque(new Vector3(3,0,3),ForceMode.Impulse);
		transform.GetChild(3).GetComponent<Rigidbody>().AddTorque(new Vector3(0,3,-3),ForceMode.Impulse);

		Destroy(transform.GetChild(0).gameObject, 2f);
		Destroy(transform.GetChild(1).gameObject, 2f);
		Destroy(transform.GetChild(2).gameObject, 2f);
		Destroy(transform.GetChild(3).gameObject, 2f);

		transform.GetComponent<MeshRenderer>().enabled = false;
		transform.GetComponent<MeshCollider>().enabled = false;
	}
	
	
}
