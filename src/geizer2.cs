/*
 * Runs the same wait, erupt and rest cycle as the lava geyser, but with only a jet. Sparks appear
 * in the last 0.6 seconds of the wait, the jet rises for 4 seconds and holds for 1, then it
 * returns to y 4 and a 0.5-second wait begins.
 */
using UnityEngine;

public class geizer2 : MonoBehaviour
{
    #region Variables
    public float ojidanie;
    private int stadiya = 1;
    private Transform struya;
    private GameObject iskri;

    #endregion

    #region Start
    private void Start()
    {
        struya = transform.GetChild(0);
        iskri = transform.GetChild(1).gameObject;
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
            }
            else if (ojidanie < 0.6)
            {
                iskri.SetActive(true);
            }
        }
        else if (stadiya == 2)
        {
            if (ojidanie < 0)
            {
                stadiya = 3;
                ojidanie = 1f;
            }
            // From y 4 at 7 units per second, the jet reaches about y 32 in the 4 seconds, short
            // of 35.
            struya.localPosition = Vector3.MoveTowards(struya.localPosition, new Vector3(0, 35, 0), 7 * Time.deltaTime);
        }
        else
        {
            if (ojidanie < 0)
            {
                stadiya = 1;
                ojidanie = 0.5f;
                struya.localPosition = new Vector3(0, 4, 0);
                iskri.SetActive(false);
            }
        }
    }
}
