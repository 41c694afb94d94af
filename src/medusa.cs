/*
 * Moves a jellyfish each frame along napravl, or against it when right is false, and turns it
 * around when a short ray along its facing hits the maskaa layers. A vertical path, meaning any
 * napravl.y, faces it by roll about z; a horizontal path faces it by yaw about y. The facing eases
 * toward the target angle ulRot rather than snapping. Smert hides two nested parts, stops the
 * animation and zeroes napravl, which halts the movement. Falling below y = −8 destroys the
 * object.
 */
using UnityEngine;

public class medusa : MonoBehaviour {
    RaycastHit hit;
    float ojidanie;
    float ulRot, nauAngle;
    public LayerMask maskaa;
    public bool right = true;
    bool vertical;
    public Vector3 napravl = new Vector3(0, 1, 0);

    void Start ()
    {
        // Any non-zero y component makes the path vertical, even if x or z are also set.
        if (napravl.y != 0)
        {
            vertical = true;
        }
        else
        {
            vertical = false;
        }
        if (vertical == false)
        {
            if (right == true)
            {
                ulRot = 0;
            }
            else
            {
                ulRot = 180;
            }
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
        }
        else
        {
            if (right == true)
            {
                ulRot = 90;
            }
            else
            {
                ulRot = -90;
            }
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, ulRot);
        }     
    }

    void Update ()
    {
        if (transform.position.y < -8)
        {
            Destroy(gameObject);
        }

        if (right == true)
        {
            // napravl is per second, so its length is the speed: (0, 1, 0) moves one unit per
            // second.
            transform.position = transform.position + napravl * Time.deltaTime;
        }
        else
        {
            transform.position = transform.position - napravl * Time.deltaTime;
        }
       
        if (vertical == false)
        {
            ojidanie -= Time.deltaTime;
            // nauAngle starts at 0 and Start sets only the transform, so for a left-facing start
            // the first frames lerp the angle from 0 toward ulRot.
            nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
        }
        else {
            ojidanie -= Time.deltaTime;
            nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, nauAngle);
        }
        // The ray is 1.1 units along the current facing, and ojidanie gives one second after each
        // flip so a ray still touching the same wall cannot flip it straight back.
        if (Physics.Raycast(transform.position, transform.right, out hit, 1.1f, maskaa) && ojidanie < 0)
        {
            right = !right;
            ojidanie = 1;
            if (vertical == false)
            {
                if (right == true)
                {
                    ulRot = 0;
                }
                else
                {
                    ulRot = 180;
                }
            }
            else
            {
                if (right == true)
                {
                    ulRot = 90;
                }
                else
                {
                    ulRot = -90;
                }
            }
        }
    }

    public void Smert()
    {
        transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
        transform.GetChild(0).GetComponent<Animation>().enabled = false;
        napravl = Vector3.zero;
    }
}
