/*
 * Moves an enemy along world x at speed, reversing when a short ray along its facing hits the
 * maskaa layers, and eases its yaw toward 0 or 180 to match. Falling below y -9 destroys it, and
 * Smert plays a tumbling death and removes it after two seconds.
 */
using UnityEngine;

public class cherepaha : MonoBehaviour
{
    #region Variables
    public float speed = 1.5f;
    public bool right = true;

    private float ojidanie = 0.5f;
    private Rigidbody rigid;
    private RaycastHit hit;
    private float ulRot;
    private float nauAngle;

    public LayerMask maskaa;
    #endregion

    #region Start
    void Start()
    {
        // Blocks the first turn for 1.34 seconds; each turn after that waits 1 second.
        ojidanie = 1.34f;
        rigid = transform.GetComponent<Rigidbody>();

        if (!right)
        {
            ulRot = 180;
            nauAngle = ulRot;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
        }
    }
    #endregion

    #region Update
    void Update()
    {
        if(transform.position.y < -9f)
        {
            Destroy(gameObject);
        }

        if (right)
        {
            rigid.position = new Vector3(rigid.position.x + (speed * Time.deltaTime), rigid.position.y, rigid.position.z);
        }
        else
        {
            rigid.position = new Vector3(rigid.position.x - (speed * Time.deltaTime), rigid.position.y, rigid.position.z);
        }

        ojidanie -= Time.deltaTime;
        nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);

        // transform.right follows the eased angle, so during a turn the ray points partway between
        // the two directions.
        if (Physics.Raycast(transform.position, transform.right, out hit, 1.5f, maskaa) && ojidanie < 0)
        {
            right = !right;
            ojidanie = 1f;

            if (right)
            {
                ulRot = 0;
            }
            else
            {
                ulRot = 180;
            }
        }
    }
    #endregion

    #region Death
    public void Smert()
    {
        Destroy(gameObject, 2f);
        Destroy(transform.GetChild(0).GetChild(0).gameObject);
        Destroy(transform.GetChild(0).GetChild(1).gameObject);
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("enter");
        // Freeing the constraints and adding an x torque impulse lets the body tumble. Disabling
        // the script stops Update from moving it further.
        rigid.constraints = RigidbodyConstraints.None;
        rigid.velocity = Vector3.zero;
        rigid.AddTorque(50, 0, 0, ForceMode.Impulse);
        this.enabled = false;
    }
    #endregion
}
