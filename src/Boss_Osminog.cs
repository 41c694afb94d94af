/*
 * Runs a boss fight in which a creature rises from below, aims its head at the "AngryBob(Clone)"
 * object and attacks it with one tentacle, then two, as its nine lives drop. Update moves the
 * walls during the opening, turns the head and steps a stage counter: stage 0 lifts the body,
 * stages 1 and 2 first lift a tentacle, and then stages 1–3 hand control to one attack routine
 * each. MinusJizn is the only code that moves the counter past 2, and it resets the shared
 * ojidanie4sec cooldown as it does. Stage 4 sinks the boss until it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss_Osminog : MonoBehaviour
{
    private Transform bob;
    public Transform golova;
    private Vector3 looktransform;
    /// <summary>
    /// Lives left. Each accepted hit in MinusJizn removes one, and the count picks the stage: 7–8
    /// keep stage 1, 4–6 stage 2, 1–3 stage 3, 0 stage 4.
    /// </summary>
    private int jizni = 9;
    /// <summary>
    /// Grace timer that Update lowers every frame. A hit counts only while it is negative, and each
    /// accepted hit sets it to 2 seconds.
    /// </summary>
    private float posleMinusjizni;
    public RectTransform smalaJiznei;
    private Transform osminog;
    public Transform shupaltsePr, shupaltseLv;
    private int stadiya;
    /// <summary>
    /// ojidanie4sec is the cooldown shared by all three attack routines. Starting at -1 lets the
    /// right tentacle track at once. ojidanie1sec is the one-second gap before the second strike in
    /// stage 2.
    /// </summary>
    private float ojidanie4sec = -1f, ojidanie1sec = -1f;
    /// <summary>
    /// In stage 2, true while the right tentacle leads and strikes first, false while the left one
    /// does.
    /// </summary>
    private bool prVedet = true;
    public Transform stenaLev, stenaPrav;
    private float stenaVnizTime = 2;

    private AudioSource aud;
    public AudioClip monster;

    void Start()
    {
        aud = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
        aud.PlayOneShot(monster, 0.4f);

        bob = GameObject.Find("AngryBob(Clone)").transform;
        osminog = transform.GetChild(0);
        // The body and both tentacles start 15 units below their places so that stages 0–2 can
        // raise them.
        transform.localPosition -= new Vector3(0, 15, 0);
        shupaltsePr.localPosition -= new Vector3(0, 15, 0);
        shupaltseLv.localPosition -= new Vector3(0, 15, 0);
    }

    void Update()
    {
        if (stenaVnizTime > 0)
        {
            // For the first 2 seconds both walls slide toward y = -2.68 at 5 units per second.
            stenaLev.position = Vector3.MoveTowards(stenaLev.position, new Vector3(stenaLev.position.x, -2.68f, stenaLev.position.z), 5 * Time.deltaTime);
            stenaPrav.position = Vector3.MoveTowards(stenaPrav.position, new Vector3(stenaPrav.position.x, -2.68f, stenaPrav.position.z), 5 * Time.deltaTime);
            stenaVnizTime -= Time.deltaTime;
        }

        // The head aims 4.5 units below the target's pivot.
        looktransform = bob.position - new Vector3(0, 4.5f, 0);
        golova.LookAt(looktransform);

        posleMinusjizni -= Time.deltaTime;

        if(stadiya == 0)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, -1.13f, transform.localPosition.z), 9 * Time.deltaTime);
            // MoveTowards stops exactly at -1.13, so this check always passes at the end of the
            // rise.
            if(transform.localPosition.y > -1.14f)
            {
                stadiya = 1;
                shupaltsePr.gameObject.SetActive(true);
            }
        }
        else if(stadiya == 1)
        {
            // The tentacle rises until it passes -5.22. Only then does its attack routine take
            // over.
            if (shupaltsePr.localPosition.y < -5.22f)
            {
                shupaltsePr.localPosition = Vector3.MoveTowards(shupaltsePr.localPosition, new Vector3(shupaltsePr.localPosition.x, -5.21f, shupaltsePr.localPosition.z), 9 * Time.deltaTime);
            }
            else
                UpravlenieShupaltsemPr();
        }
        else if(stadiya == 2)
        {
            if (shupaltseLv.localPosition.y < -5.22f)
            {
                shupaltseLv.localPosition = Vector3.MoveTowards(shupaltseLv.localPosition, new Vector3(shupaltseLv.localPosition.x, -5.21f, shupaltseLv.localPosition.z), 9 * Time.deltaTime);
            }
            else
                UpravlenieShupaltsami2();
        }
        else if(stadiya == 3)
        {
            UpravlenieShupaltsami3();
        }
        else if(stadiya == 4)
        {
            // osminog is the first child, so its parent is this object. The object sinks while the
            // right wall returns to y = 0.
            osminog.parent.Translate(0, -5 * Time.deltaTime, 0);
            stenaPrav.position = Vector3.MoveTowards(stenaPrav.position, new Vector3(stenaPrav.position.x, 0, stenaPrav.position.z), 5 * Time.deltaTime);
        }
    }

    void UpravlenieShupaltsemPr()
    {
        if (ojidanie4sec < 0)
        {
            // The tentacle only slides sideways, and only while no cooldown is running.
            shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(bob.position.x, shupaltsePr.position.y, shupaltsePr.position.z), 2 * Time.deltaTime);
        }
        else
        {
            ojidanie4sec -= Time.deltaTime;
        }

        if(Vector3.Distance(new Vector3(shupaltsePr.position.x, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f && ojidanie4sec < 0)
        {
            // The int overload excludes its upper bound, so the tentacle pauses for 4 or 5 seconds
            // after each strike.
            ojidanie4sec = Random.Range(4, 6);
            shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
        }
    }

    void UpravlenieShupaltsami3()
    {
        // With the cooldown set to 6 on entry, nothing moves for the first 3 seconds. The pair
        // then tracks the target with the right tentacle 1 unit beyond it and the left one 2 units
        // behind the right.
        if (ojidanie4sec < 3f)
        {
            shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(bob.position.x + 1, shupaltsePr.position.y, shupaltsePr.position.z), 2 * Time.deltaTime);
            shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(shupaltsePr.position.x - 2, shupaltseLv.position.y, shupaltseLv.position.z), 4 * Time.deltaTime);
        }
        else
        {
        }

        ojidanie4sec -= Time.deltaTime;

        // Both tentacles strike only when the right one sits 1 unit right of the target and the
        // pair is less than 2.2 apart.
        if (Vector3.Distance(new Vector3(shupaltsePr.position.x - 1, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f)
        {
            if (Vector3.Distance(new Vector3(shupaltsePr.position.x, 0, 0), new Vector3(shupaltseLv.position.x, 0, 0)) < 2.2f && ojidanie4sec < 0)
            {
                ojidanie4sec = 20;
                shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
                shupaltseLv.GetComponent<Animator>().SetTrigger("udar");
                shupaltsePr.GetComponent<Animator>().SetBool("ojidanie", true);
                shupaltseLv.GetComponent<Animator>().SetBool("ojidanie", true);
            }
        }

        // The strike sets the timer to 20. Between 18 and 16 the pair sweeps out to x = 106 and x
        // = 90. Once below 16 the timer is reset to 6, which gives another 3-second pause.
        if(ojidanie4sec > 16 && ojidanie4sec < 18)
        {
            shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(106, shupaltsePr.position.y, shupaltsePr.position.z), 8 * Time.deltaTime);
            shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(90, shupaltseLv.position.y, shupaltseLv.position.z), 8 * Time.deltaTime);
        }
        else if(ojidanie4sec < 16 && ojidanie4sec > 10)
        {
            ojidanie4sec = Random.Range(6, 7);
            shupaltsePr.GetComponent<Animator>().SetBool("ojidanie", false);
            shupaltseLv.GetComponent<Animator>().SetBool("ojidanie", false);
        }
    }

    void UpravlenieShupaltsami2()
    {
        if(prVedet)
        {
            if (ojidanie4sec < 0)
            {
                shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(bob.position.x, shupaltsePr.position.y, shupaltsePr.position.z), 2 * Time.deltaTime);
                shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(shupaltsePr.position.x - 2.5f, shupaltseLv.position.y, shupaltseLv.position.z), 4 * Time.deltaTime);
            }
            else
            {
                ojidanie4sec -= Time.deltaTime;
            }

            if (Vector3.Distance(new Vector3(shupaltsePr.position.x, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f && ojidanie4sec < 0)
            {
                // The leader strikes, and a 10-second timer starts. For its first second the
                // follower waits. Then the follower strikes, the cooldown becomes 4–5.7 seconds
                // and the lead passes over.
                ojidanie1sec = 1;
                ojidanie4sec = 10;
                shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
            }

            if(ojidanie4sec > 6)
            {
                ojidanie1sec -= Time.deltaTime;

                if (ojidanie1sec < 0)
                {
                    ojidanie4sec = Random.Range(4f, 5.7f);
                    shupaltseLv.GetComponent<Animator>().SetTrigger("udar");
                    prVedet = false;
                }
            }
        }
        else
        {
            if (ojidanie4sec < 0)
            {
                // Mirror of the branch above, with the left tentacle leading and the right one 2.5
                // units to its right.
                shupaltsePr.position = Vector3.MoveTowards(shupaltsePr.position, new Vector3(shupaltseLv.position.x + 2.5f, shupaltsePr.position.y, shupaltsePr.position.z), 4 * Time.deltaTime);
                shupaltseLv.position = Vector3.MoveTowards(shupaltseLv.position, new Vector3(bob.position.x, shupaltseLv.position.y, shupaltseLv.position.z), 2 * Time.deltaTime);
            }
            else
            {
                ojidanie4sec -= Time.deltaTime;
            }

            if (Vector3.Distance(new Vector3(shupaltseLv.position.x, 0, 0), new Vector3(bob.position.x, 0, 0)) < 0.2f && ojidanie4sec < 0)
            {
                ojidanie1sec = 1;
                ojidanie4sec = 10;
                shupaltseLv.GetComponent<Animator>().SetTrigger("udar");
            }

            if (ojidanie4sec > 6)
            {
                ojidanie1sec -= Time.deltaTime;

                if (ojidanie1sec < 0)
                {
                    ojidanie4sec = Random.Range(4f, 5.7f);
                    shupaltsePr.GetComponent<Animator>().SetTrigger("udar");
                    prVedet = true;
                }
            }
        }
    }


    public void MinusJizn()
    {
        // A hit counts only once the 2-second grace period from the last accepted hit has run out.
        if(posleMinusjizni < 0)
        {
            jizni--;
            posleMinusjizni = 2;
            print(jizni);
            // The bar moves 44 units left per lost life. For example, jizni 6 gives -(3 × 44) =
            // -132.
            smalaJiznei.localPosition = new Vector3(-((9-jizni)*44), 0, 0);

            if (jizni < 1)
            {
                stadiya = 4;
                // The whole boss is removed 7 seconds after the fall starts. Stage 4 sinks it
                // during that time.
                Destroy(osminog.parent.gameObject, 7);
                osminog.GetComponent<Animator>().SetTrigger("padaet");
            }
            else
            {
                if(jizni < 4)
                {
                    if (stadiya != 3)
                    {
                        stadiya = 3;
                        // The guards stop repeat hits within the same band from restarting the
                        // stage and its cooldown.
                        ojidanie4sec = 6;
                    }
                }
                else if(jizni < 7)
                {
                    if (stadiya != 2)
                    {
                        stadiya = 2;
                        ojidanie4sec = 1;
                        shupaltseLv.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
