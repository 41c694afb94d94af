/*
 * Oscillates its first child after a delay of doNachala seconds. It moves the child along its own
 * z axis at speed and reverses when the child's localPosition.y passes ±razbros. A 0.5-second wait
 * after each reversal keeps a single overshoot from flipping it twice.
 */
using UnityEngine;

public class plastina_verh_vniz1 : MonoBehaviour {
    public float doNachala;
    Transform plastina;
    public float speed = 1, razbros = 2;
    bool verh = true;
    float ojidanie = 0.5f;

    void Start () {
        plastina = transform.GetChild(0);
	}

    void Update () {
        if (doNachala < 0)
        {
         

            ojidanie -= Time.deltaTime;
            if (plastina.localPosition.y > razbros && ojidanie < 0)
            {
                ojidanie = 0.5f;
                verh = false;
            }
            else if (plastina.localPosition.y < -razbros && ojidanie < 0)
            {
                ojidanie = 0.5f;
                verh = true;
            }

            if (verh == true)
            {
                // Movement is along the plate's own z axis while the bounds read local y, so
                // reversal depends on that z motion changing the parent-space y.
                plastina.Translate(0, 0, speed * Time.deltaTime);
            }
            else
            {
                plastina.Translate(0, 0, -speed * Time.deltaTime);
            }

        }
        else
        {
            doNachala -= Time.deltaTime;
        }
	}
}
