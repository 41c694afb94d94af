/*
 * Launches a spinning projectile and decides what happens to whatever it hits. Start finds the
 * AudioSource on the object named "Main Camera". It then applies an impulse along the local right
 * axis and a spin about the world z axis. Update turns the BoxCollider on after a short countdown
 * and then disables itself. OnCollisionEnter branches on the other object's tag, calls that
 * target's death or damage method, and plays naVragaHit through the camera's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class zvezda : MonoBehaviour {

    private BoxCollider coll;
    private AudioSource audioSo;
    public AudioClip naVragaHit;
    /// <summary>
    /// Seconds left before the collider is enabled. At 60 frames per second it goes 0.03, 0.0133,
    /// -0.0033, so the third Update enables it.
    /// </summary>
    private float doNachala = 0.03f;

    // Use this for initialization
    void Start () {
        audioSo = GameObject.Find ("Main Camera").transform.GetComponent<AudioSource> ();
        coll = transform.GetComponent<BoxCollider> ();
        transform.GetComponent<Rigidbody> ().AddForce (transform.right *20f ,ForceMode.Impulse);
        transform.GetComponent<Rigidbody> ().AddTorque (Vector3.forward *100f , ForceMode.Impulse);
	


    }
	
	// Update is called once per frame
	void Update () {
		if (doNachala<0){
			coll.enabled=true;
		    // Disabling this component stops Update, so the collider is switched on exactly once.
		    this.enabled = false;
		}else {
			doNachala -=  Time.deltaTime;
		}
	}

    void OnCollisionEnter (Collision other) {
        if (other.transform.tag == "ulitka") {
            other.transform.GetComponent<ulitka> ().Smert ();
            audioSo.PlayOneShot (naVragaHit);
            other.transform.GetComponent<Rigidbody> ().AddTorque (60, 0, 0, ForceMode.Impulse);
            Destroy (other.transform.gameObject , 2f);

            // This grandchild is destroyed at once, while the target itself lasts two more
            // seconds.
            Destroy (other.transform.GetChild (0).GetChild (2).gameObject);

            // Turning off its own collider and zeroing its velocity keeps this object from landing
            // further hits. The ribaSTrubi and gusenica branches skip this step.
            coll.enabled = false;
            transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "riba") {
            other.transform.GetComponent<Rigidbody> ().AddTorque (30, 0, 0, ForceMode.Impulse);
            other.transform.GetComponent<riba1> ().Smert ();
            audioSo.PlayOneShot (naVragaHit);
            coll.enabled = false;
            transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "medusa") {
            other.transform.GetComponent<medusa> ().Smert ();
            audioSo.PlayOneShot (naVragaHit);
            other.transform.GetComponent<Rigidbody> ().isKinematic = false;
            other.transform.GetComponent<Rigidbody> ().useGravity = true;
            coll.enabled = false;


        }
        else if (other.transform.tag == "osminog") {
            // Walks up eight parents to reach the object carrying Boss_Osminog.
            other.transform.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Boss_Osminog> ().MinusJizn ();
            audioSo.PlayOneShot (naVragaHit);
            coll.enabled = false;
            transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
        }
        else if (other.transform.tag == "ribaSTrubi") {
            other.transform.GetComponent<ribaSTrubiDestroy> ().enabled = true;
            audioSo.PlayOneShot (naVragaHit);
        }
        else if (other.transform.tag == "gusenica") {
            // Disables the nested collider, the Animator and gusenica_scr, then lets the target
            // fall under gravity before it is destroyed after four seconds.
            other.transform.GetChild (0).GetChild (0).GetChild (0).GetComponent<BoxCollider> ().enabled = false;
            other.transform.GetComponent<Animator> ().enabled = false;
            other.transform.GetComponent<gusenica_scr> ().enabled = false;
            other.transform.GetComponent<Rigidbody> ().isKinematic = false;
            other.transform.GetComponent<Rigidbody> ().useGravity = true;
            Destroy (other.transform.gameObject,4f);
            audioSo.PlayOneShot (naVragaHit);

        }
        else if (other.transform.tag == "cherepaha") {
            other.transform.GetComponent<cherepaha> ().Smert ();
            audioSo.PlayOneShot (naVragaHit);

            coll.enabled = false;
            transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
        }

        else if (other.transform.tag == "boss_zvezda") {
            audioSo.PlayOneShot (naVragaHit);
            // Objects with this tag carry either boss_zvezda or boss_zvezda_decor, and MinusJiznZv
            // is called on whichever one is present.
            if (null == other.transform.GetComponent<boss_zvezda> ()) {
                other.transform.GetComponent<boss_zvezda_decor> ().MinusJiznZv ();
            } else {
                other.transform.GetComponent<boss_zvezda> ().MinusJiznZv ();
            }
            coll.enabled = false;
            transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
        }
			
    }
}
