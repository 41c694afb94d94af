/*
 * Moves its first child back and forth along the child's own x axis at speed. It reverses when
 * local x passes ±razbros. Nothing runs until mojno is set, then it waits doNachala seconds before
 * starting.
 */
using UnityEngine;

public class plastina_pravo_levo1 : MonoBehaviour {

    public float doNachala;
    Transform plastina;
    public float speed = 1, razbros = 2;
    bool verh = true;
    float ojidanie = 0.5f;
    public bool mojno = false;

    void Start () {
        plastina = transform.GetChild(0);
       }

    void Update () {
        if (mojno == true)
        {
            if (doNachala < 0)
            {


                ojidanie -= Time.deltaTime;
                // A 0.5-second wait after each reversal lets the plate get back inside the bounds,
                // so one overshoot cannot reverse it twice.
                if (plastina.localPosition.x > razbros && ojidanie < 0)
                {
                    ojidanie = 0.5f;
                    verh = false;
                }
                else if (plastina.localPosition.x < -razbros && ojidanie < 0)
                {
                    ojidanie = 0.5f;
                    verh = true;
                }

                if (verh == true)
                {
                    // Translate works in the plate's own space, while the bounds read the
                    // parent-space localPosition. With razbros 2 and speed 1, a full sweep takes
                    // about four seconds.
                    plastina.Translate(speed * Time.deltaTime, 0, 0);
                }
                else
                {
                    plastina.Translate(-speed * Time.deltaTime, 0, 0);
                }
            }
            else
            {
                doNachala -= Time.deltaTime;
            }
        }
    }
}
