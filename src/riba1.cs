/*
 * Walks a fish along world x by setting its Rigidbody position directly, at speed units per
 * second. It reverses when a 1.1-unit ray along its facing hits the maskaa layers, with a
 * one-second wait after each flip. Facing eases toward yaw 0 or 180. Smert plays a death trigger,
 * frees the Rigidbody constraints and disables the script, then destroys the fish two seconds
 * later. Dropping below y = −9 destroys it.
 */
using UnityEngine;

public class riba1 : MonoBehaviour {
    Rigidbody rigid;
    RaycastHit hit;
    float ojidanie = 0.5f;
    float ulRot, nauAngle;
    public LayerMask maskaa;
    public float speed = 1.5f;
    public bool right = true;

    void Start () {
        // An initial wait of 1.34 seconds keeps the fish from flipping at a wall it spawns beside.
        ojidanie = 1.34f;
        rigid = transform.GetComponent<Rigidbody>();
        if (right == false)
        {
            ulRot = 180;
            // Setting nauAngle as well keeps the Update lerp from swinging a left-facing fish
            // round from 0.
            nauAngle = ulRot;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
        }
       
    }

    void Update ()
    {
        if (transform.position.y < -9)
        {
            Destroy(gameObject);
        }

        if (right == true)
        {

            // Writing rigid.position moves the body directly, without applying a velocity, so the
            // movement rate stays fixed whatever forces act on it.
            rigid.position = new Vector3(rigid.position.x + speed * Time.deltaTime, rigid.position.y, rigid.position.z);
           
        }
        else
        {
            rigid.position = new Vector3(rigid.position.x - speed * Time.deltaTime, rigid.position.y, rigid.position.z);
          
        }

        ojidanie -= Time.deltaTime;
        nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
        // The ray follows transform.right, which lags behind during the eased turn.
        if (Physics.Raycast(transform.position, transform.right, out hit, 1.1f, maskaa) && ojidanie < 0)
        {
            right = !right;
            ojidanie = 1;
            if (right == true)
            {
                ulRot = 0;
            }
            else
            {
                ulRot = 180;
            }
        }
    }

    public void Smert()
    {
        Destroy(gameObject, 2);
        Destroy(transform.GetChild(0).GetChild(3).gameObject);
        Destroy(transform.GetChild(0).GetChild(2).gameObject);
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("enter");
        // Freeing all constraints lets physics tumble the body once the script is disabled and no
        // longer sets its position.
        rigid.constraints = RigidbodyConstraints.None;
        this.enabled = false;
    }
}
