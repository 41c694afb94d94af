/*
 * On Start, gives the ribka object a physics fall by disabling its Animator and making its
 * Rigidbody dynamic. It hides armatu and destroys ribka after four seconds.
 */
using UnityEngine;

public class ribaSTrubiDestroy : MonoBehaviour {
    public GameObject ribka, armatu;
	
	void Start () {
        Destroy(ribka, 4);
        ribka.GetComponent<Animator>().enabled = false;
        ribka.GetComponent<Rigidbody>().isKinematic = false;
        armatu.SetActive(false);
    }
}
