/*
 * After doNachala seconds, moves the first child back and forth along local z between -razbros and
 * razbros at speed.
 */
using UnityEngine;

public class circularka2 : MonoBehaviour
{
    #region Variables
    public float doNachala;
    public float speed = 1f;
    public float razbros = 2f;
    private Transform plastina;
    private bool verh = true;
    private float ojidanie = 0.5f;
    #endregion

    #region Start
    private void Start()
    {
        plastina = transform.GetChild(0);
    }
    #endregion

    private void Update()
    {
        if (doNachala < 0f)
        {
            ojidanie -= Time.deltaTime;

            // A reversal needs the 0.5-second cooldown to have run out. As a result, the child can
            // pass a bound before turning, and it cannot flip twice while still beyond that bound.
            if (plastina.localPosition.z > razbros && ojidanie < 0)
            {
                ojidanie = 0.5f;
                verh = false;
            }
            else if (plastina.localPosition.z < -razbros && ojidanie < 0)
            {
                ojidanie = 0.5f;
                verh = true;
            }

            if (verh)
            {
                plastina.Translate(0f, 0f, speed * Time.deltaTime);
            }
            else
            {
                plastina.Translate(0f, 0f, -speed * Time.deltaTime);
            }
        }
        else
        {
            doNachala -= Time.deltaTime;
        }
    }
}
