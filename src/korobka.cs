/*
 * Plays a box-opening effect once on Start: it reveals a burger (child 2) or an alternative item
 * (child 3), then flings four pieces under child 1 outward with impulses and spin. The pieces are
 * removed after two seconds and child 4 of child 1 at once. For one second Update eases the
 * revealed item up to a fixed local height. After that, Konec disables the script and the object's
 * tag is cleared.
 */
using UnityEngine;

public class korobka : MonoBehaviour {
    Transform itsChild, burger;
    public bool isBurger = true;

	void Start () {
        itsChild = transform.GetChild(1);
        if (isBurger == true)
        {
            // isBurger picks which child is revealed and, in Update, which resting height it rises
            // to.
            burger = transform.GetChild(2);
        }
        else
        {
            burger = transform.GetChild(3);
        }
        burger.gameObject.SetActive(true);
        // The four pieces become dynamic so the impulses below can move them.
        itsChild.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
        itsChild.GetChild(1).GetComponent<Rigidbody>().isKinematic = false;
        itsChild.GetChild(2).GetComponent<Rigidbody>().isKinematic = false;
        itsChild.GetChild(3).GetComponent<Rigidbody>().isKinematic = false;

        // Each piece is pushed toward a different diagonal on the x/z plane, so together they
        // spread apart from the centre.
        itsChild.GetChild(0).GetComponent<Rigidbody>().AddForce(new Vector3(-2, 0, -3), ForceMode.Impulse);
        itsChild.GetChild(1).GetComponent<Rigidbody>().AddForce(new Vector3(2, 0, -3), ForceMode.Impulse);
        itsChild.GetChild(2).GetComponent<Rigidbody>().AddForce(new Vector3(2, 0, 3), ForceMode.Impulse);
        itsChild.GetChild(3).GetComponent<Rigidbody>().AddForce(new Vector3(-2, 0, 3), ForceMode.Impulse);

        itsChild.GetChild(0).GetComponent<Rigidbody>().AddTorque(new Vector3(3, 0, -3), ForceMode.Impulse);
        itsChild.GetChild(1).GetComponent<Rigidbody>().AddTorque(new Vector3(0, 3, 3), ForceMode.Impulse);
        itsChild.GetChild(2).GetComponent<Rigidbody>().AddTorque(new Vector3(3, 0, 3), ForceMode.Impulse);
        itsChild.GetChild(3).GetComponent<Rigidbody>().AddTorque(new Vector3(0, 3, -3), ForceMode.Impulse);

        // Destroy takes effect at the end of the frame, so the GetChild indices used by these
        // calls and the next one still point to the same objects.
        Destroy(itsChild.GetChild(0).gameObject, 2);
        Destroy(itsChild.GetChild(1).gameObject, 2);
        Destroy(itsChild.GetChild(2).gameObject, 2);
        Destroy(itsChild.GetChild(3).gameObject, 2);
        Destroy(itsChild.GetChild(4).gameObject);
        // Konec runs one second later and disables this component, ending the easing in Update.
        Invoke("Konec", 1);
        // Untagging the box keeps code that looks objects up by their old tag from finding this
        // one again.
        transform.tag = "Untagged";
    }
	
	void Update () {
        if (isBurger == true)
        {
            // Each frame covers 8 × deltaTime of the remaining gap: at 60 fps that is about 13
            // percent, so the item is nearly settled well within the one second before Konec.
            burger.localPosition = Vector3.Lerp(burger.localPosition, new Vector3(burger.localPosition.x, 0.3f, burger.localPosition.z), 8 * Time.deltaTime);
        }
        else
        {
            burger.localPosition = Vector3.Lerp(burger.localPosition, new Vector3(burger.localPosition.x, 1.3f, burger.localPosition.z), 8 * Time.deltaTime);
        }
	}

    void Konec()
    {
        this.enabled = false;
    }
}
