/*
 * Controls a boss that chases the AngryBob(Clone) object along x, turning only after that object
 * has stayed on its other side for a delay. Entering a riba_zubi trigger starts a three-second
 * fall; the chase stops and the boss trigger's tag changes, then goes back to riba_zubi. MinusJizn
 * (1.5-second cooldown) and MinusJiznZv take one of five lives and slide the health bar. At two
 * lives the boss enters stage 2, where each turn gives a second of double speed, and at zero it
 * sinks with stolb_otkr and is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss_zvezda : MonoBehaviour
{
    #region Variables
    private float speed =  3f;
    public bool right = true;

    private Animator anima;
    private Material mat;
    private float matpos;

    private float ojidanie = 0.5f;
    private Rigidbody rigid;
    private RaycastHit hit;
    private float ulRot;
    private float nauAngle;
    /// <summary>
    /// A negative value means chasing, and a positive value counts down a fall. Above 10, the boss
    /// and stolb_otkr also sink, which only the death value of 20 reaches.
    /// </summary>
    private float padenie = -1f;

    public LayerMask maskaa;

    private Transform bob;
    private bool nashel;
    public BoxCollider collBosstrig;
    private bool raz;
    private float posleMinusjizni;

    private int jizni = 5;
    public RectTransform smalaJiznei;
    private int stadiya;

    /// <summary>
    /// While positive, this doubles movement and animation speed; it is set to 1 on each turn in
    /// stage 2.
    /// </summary>
    private float ojidanie1sec = -1;
    private float uskorenie = 1f;

    public Transform stolb_otkr;
    #endregion

    #region Start

    void Start()
    {
        anima = transform.GetChild(0).GetComponent<Animator>();
        mat = transform.GetChild(0).GetChild(0).GetComponent<Renderer>().materials[1];
        rigid = transform.GetComponent<Rigidbody>();
        // The first turn needs 1.34 seconds of the target on the other side, and later turns need
        // 2.
        ojidanie = 1.34f;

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
        if (ojidanie1sec > 0f)
        {
            uskorenie = 2f;
            ojidanie1sec -= Time.deltaTime;
            anima.speed = 2f;
        }
        else
        {
            uskorenie = 1f;
            anima.speed = 1f;
        }

        posleMinusjizni -= Time.deltaTime;

        matpos += 0.3f * Time.deltaTime;
        mat.SetTextureOffset("_MainTex", new Vector2(matpos, 0));

        if (!nashel)
        {
            // Looked up once, on the first Update; the object must exist by then, or reading its
            // transform throws.
            bob = GameObject.Find("AngryBob(Clone)").transform;
            nashel = true;
        }

        if (padenie < 0)
        {
            Pogonya();

            // raz is set by OnTriggerEnter, so the tag is restored only once after each fall.
            if (raz)
            {
                collBosstrig.transform.tag = "riba_zubi";
                raz = false;
            }
        }
        else
        {
            if (padenie > 10)
            {
                transform.Translate(0f, -1f * Time.deltaTime, 0f);
                stolb_otkr.Translate(0f, -2f * Time.deltaTime, 0f);
            }

            padenie -= Time.deltaTime;
        }
    }
    #endregion

    #region Pogonya
    void Pogonya()
    {
        if (bob.position.x > transform.position.x && !right)
        {
            // The delay counts down only while the target is on the opposite side, and it is not
            // reset if the target crosses back, so partial waits add up.
            ojidanie -= Time.deltaTime;

            if (ojidanie < 0)
            {
                ojidanie = 2f;
                right = true;
                ulRot = 0;
                if (stadiya == 2)
                ojidanie1sec = 1;
            }
        }
        else if (bob.position.x < transform.position.x && right)
        {
            ojidanie -= Time.deltaTime;

            if (ojidanie < 0)
            {
                ojidanie = 2f;
                right = false;
                ulRot = 180;
                if (stadiya == 2)
                ojidanie1sec = 1;
            }
        }

        if (right)
        {
            rigid.position = new Vector3(rigid.position.x + (speed * uskorenie * Time.deltaTime), rigid.position.y, rigid.position.z);
        }
        else
        {
            rigid.position = new Vector3(rigid.position.x - (speed * uskorenie * Time.deltaTime), rigid.position.y, rigid.position.z);
        }

        // Each frame covers a 3*deltaTime share of the remaining angle, about 5% per frame at 60
        // fps, easing into the turn.
        nauAngle = Mathf.Lerp(nauAngle, ulRot, 3 * Time.deltaTime);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
    }
    #endregion

    #region Triggers And Minus Jizn
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "riba_zubi" && padenie < 0f)
        {
            anima.SetTrigger("padenie");
            padenie = 3f;
            raz = true;
            collBosstrig.transform.tag = "boss_zvezda";
        }
    }

    public void MinusJizn()
    {
        if (posleMinusjizni < 0f)
        {
            jizni--;
            posleMinusjizni = 1.5f;
            // Shifts the bar 80 units left per lost life: at 4 lives x is -80, and at 0 lives it
            // is -400.
            smalaJiznei.localPosition = new Vector3(-((5 - jizni) * 80), 0f, 0f);

            if (jizni < 1)
            {
                    padenie = 20f;
                    collBosstrig.transform.tag = "Untagged";
                    Destroy(gameObject, 5f);
                    anima.SetBool("block", true);
                    rigid.isKinematic = true;
            }
            else if (jizni < 3 && stadiya != 2)
            {
                stadiya = 2;
            }
        }
    }

    public void MinusJiznZv()
    {
            // Unlike MinusJizn, no cooldown applies here, so every call takes a life.
            jizni--;
            smalaJiznei.localPosition = new Vector3(-((5 - jizni) * 80), 0f, 0f);

            if (jizni < 1)
            {
                    padenie = 20f;
                    collBosstrig.transform.tag = "Untagged";
                    Destroy(gameObject, 5f);
                    anima.SetTrigger("padenie");
                    anima.SetBool("block", true);
                    rigid.isKinematic = true;
            }
            else if (jizni < 3 && stadiya != 2)
            {
                stadiya = 2;
            }
    }
    #endregion
}
