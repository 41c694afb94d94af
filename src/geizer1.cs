/*
 * Runs a timed geyser cycle in three stages. First comes a wait, with sparks shown in its last 0.6
 * seconds. Next is a 4-second eruption that raises the jet and the lava, followed by a 3-second
 * stage where only the lava keeps rising. After that, the jet drops back to y 4, and the sparks
 * and the lava's child are hidden.
 */
using UnityEngine;

public class geizer1 : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// The public value sets the first wait; later waits are 1 second.
    /// </summary>
    public float ojidanie;
    private int stadiya = 1;
    private Transform struya;
    private Transform lava;
    private GameObject iskri;

    #endregion

    #region Start
    private void Start()
    {
        struya = transform.GetChild(0);
        lava = transform.GetChild(1);
        iskri = transform.GetChild(2).gameObject;
    }
    #endregion

    private void Update()
    {
        ojidanie -= Time.deltaTime;

        if (stadiya == 1)
        {
            if (ojidanie < 0)
            {
                
                stadiya = 2;
                ojidanie = 4f;
                lava.GetChild(0).gameObject.SetActive(true);
            }
            else if(ojidanie < 0.6)
            {
                iskri.SetActive(true);
            }
        }
        else if (stadiya == 2)
        {
            if (ojidanie < 0)
            {
                stadiya = 3;
                ojidanie = 3f;
            }
            // From y 4, the jet covers 26 units at 6.5 per second, reaching 30 just as the 4
            // seconds end.
            struya.localPosition = Vector3.MoveTowards(struya.localPosition, new Vector3(0, 30, 0), 6.5f * Time.deltaTime);
            lava.localPosition = Vector3.MoveTowards(lava.localPosition, new Vector3(0f, 16f, 0.4f), 0.4f * Time.deltaTime);
        }
        else if (stadiya == 3)
        {
            if (ojidanie < 0)
            {
                stadiya = 1;
                ojidanie = 1f;
                struya.localPosition = new Vector3(0, 4, 0);
                iskri.SetActive(false);
                lava.GetChild(0).gameObject.SetActive(false);
            }

            lava.localPosition = Vector3.MoveTowards(lava.localPosition, new Vector3(0f, 17.5f, 0.4f), 0.5f * Time.deltaTime);
        }
    }
}
