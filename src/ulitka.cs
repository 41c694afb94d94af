/*
 * Moves a snail along world x at one unit per second by writing its Rigidbody position. It
 * reverses when a ray of Razmer_lucha length along its facing hits the maskaa layers, with a
 * one-second wait between flips. Facing eases toward yaw 0 or 180. Dropping below y = −9 destroys
 * it.
 */
using UnityEngine;

public class ulitka : MonoBehaviour {
    Rigidbody rigid;
   RaycastHit hit;
    float speed = 1;
    float ojidanie = 0.5f;
    float ulRot, nauAngle;
    public LayerMask maskaa;
    public bool right = true;
    public float Razmer_lucha = 1.8f;
    void Start () {
        // The first flip is held off for 1.34 seconds after spawning.
        ojidanie = 1.34f;
        rigid = transform.GetComponent<Rigidbody>();


        if (right == false)
        {
            ulRot = 180;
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
            
            rigid.position = new Vector3(rigid.position.x + speed * Time.deltaTime, rigid.position.y, rigid.position.z);
        }
        else
        {
            rigid.position = new Vector3(rigid.position.x - speed * Time.deltaTime, rigid.position.y, rigid.position.z);
        }

        ojidanie -= Time.deltaTime;
        nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
        // The ray length is public, unlike riba1's fixed 1.1, so larger bodies can detect walls
        // sooner.
        if (Physics.Raycast(transform.position, transform.right, out hit, Razmer_lucha, maskaa) && ojidanie < 0)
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
        // Unlike riba1's Smert, this one only removes the child at index 3 and schedules no
        // destruction of the snail itself.
        Destroy(transform.GetChild(0).GetChild(3).gameObject);
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("enter");
        // With constraints freed and the script disabled, physics alone moves the body from here
        // on.
        rigid.constraints = RigidbodyConstraints.None;
        this.enabled = false;
    }
}
