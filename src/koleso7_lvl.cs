/*
 * Drives a rolling wheel object rightward along its local x axis, spinning its first child to
 * match its position. On its first frame it can jump to the saved checkpoint read from the
 * "Struktura" object's save_optimisations component. Trigger contacts then steer its behaviour:
 * stones tagged "kamen_razlom" brake it while overlapped, "minusKusok" drops a shard, and two
 * named triggers rename the object. Speed eases up to maxSpeed unless srazu3 makes it jump there
 * at once.
 */
using UnityEngine;

public class koleso7_lvl : MonoBehaviour {
    Transform koleso;
    float speed;
    bool stope;
    public float maxSpeed = 3.0f;
    public bool srazu3 = false;
    bool posSpawn = false;

    void Start () {
        koleso = transform.GetChild(0);
        // The spin angle is derived from world x, so rotation always matches distance travelled:
        // at x = 10 the child sits at -180 degrees about z.
        koleso.localEulerAngles = new Vector3(0, 0, -koleso.position.x * 18);   

       
    }

	void Update () {
        // Runs once, on the first Update, so the checkpoint lookup happens after every Start has
        // run; "Struktura" must exist whenever nomerPoint is non-zero.
        if (posSpawn == false)
        {
            posSpawn = true;
            if (save_optimisations.nomerPoint != 0)
            {
                float pos = GameObject.Find("Struktura").transform.GetComponent<save_optimisations>().checkpointi[save_optimisations.nomerPoint].position.x;
                transform.position = new Vector3(pos, transform.position.y, transform.position.z);
                // Starting from a later checkpoint removes the child's first child, the same slot
                // the "minusKusok" trigger otherwise drops.
                Destroy(transform.GetChild(0).GetChild(0).gameObject);
            }
        }
        if (stope == false)
        {
            if (srazu3 == false)
            {
                // Gentle acceleration of 0.5 per second: from rest to the default maxSpeed of 3
                // takes six seconds.
                speed = Mathf.MoveTowards(speed, maxSpeed, 0.5f * Time.deltaTime);
            }
            else
            {
                speed = maxSpeed;
            }
        }
        else
        {
            // While inside a breaking stone it brakes at 10 per second, so a full speed of 3 is
            // lost in about 0.3 seconds; OnTriggerExit clears stope again.
            speed = Mathf.MoveTowards(speed, 0, 10 * Time.deltaTime);
        }




        transform.Translate(speed * Time.deltaTime, 0, 0);
        // Recomputed after the move so the spin follows this frame's new x.
        koleso.localEulerAngles = new Vector3(0, 0, -koleso.position.x * 18);   
      
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "kamen_razlom")
        {
            stope = true;
        }
        if (other.name == "minusKusok")
        {
            // The check keeps repeat triggers from detaching whatever child now occupies that
            // slot.
            if (transform.GetChild(0).GetChild(0).name == "oskolok")
            {
                transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
                transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().useGravity = true;
                Destroy(transform.GetChild(0).GetChild(0).gameObject, 5);
                // Unparented after its delayed Destroy is scheduled, so the shard falls freely
                // under gravity instead of travelling with the wheel.
                transform.GetChild(0).GetChild(0).parent = null;
            }
        }
        if (other.name == "koleso_trig_off")
        {
            transform.name = "stopkit";
            // Each naming trigger destroys itself, so it acts only once.
            Destroy(other.gameObject);
        }
        if (other.name == "koleso_trig_on")
        {
            transform.name = "koleso";
            Destroy(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "kamen_razlom")
        {
            stope = false;
        }
    }
}
