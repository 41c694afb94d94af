/*
 * Swings its first child back and forth about local z, between 90 − gradus and 90 + gradus
 * degrees, after a start delay of doNachala seconds. The swing is fastest at 90 and slows near
 * each end. A one-second wait, ojid, must pass before the direction can flip.
 */
using UnityEngine;

public class mayatnik1 : MonoBehaviour {
    public float doNachala;
    Transform mayat;
    public float gradus = 60;
    bool vpravo = true;
    float ojid = 1, speed = 20;
    public float speedrot = 25;

    void Start () {
        mayat = transform.GetChild(0);
    }

    void Update () {
        doNachala -= Time.deltaTime;
        ojid -= Time.deltaTime;
        if (doNachala < 0)
        {
            // Simplifies to (1 − d / gradus) × speedrot, where d is the angle from 90. With gradus
            // 60 and speedrot 25: at 90 the speed is 25, and 50 degrees away it is about 4.2.
            speed = (gradus - Vector3.Distance(mayat.localEulerAngles, new Vector3(0, 0, 90)) / gradus - (gradus - 1)) * speedrot;
            if (vpravo == true)
            {
                mayat.localEulerAngles = Vector3.MoveTowards(mayat.localEulerAngles, new Vector3(0, 0, 90 + gradus), speed * Time.deltaTime);
                // The turn happens 10 degrees short of the end, because speed approaches zero as d
                // nears gradus and the exact endpoint would be reached only very slowly.
                if (mayat.localEulerAngles.z > 90 + gradus - 10 && ojid < 0)
                {
                    vpravo = false;
                    ojid = 1;
                }
            }
            else
            {
                mayat.localEulerAngles = Vector3.MoveTowards(mayat.localEulerAngles, new Vector3(0, 0, 90 - gradus), speed * Time.deltaTime);
                if (mayat.localEulerAngles.z < 90 - gradus + 10 && ojid < 0)
                {
                    vpravo = true;
                    ojid = 1;
                }
            }
        }
	}
}
