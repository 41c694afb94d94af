/*
 * Runs a sequence where the AngryBob(Clone) object carries a chest off. Start hides two panels and
 * sets the carrying animation. After one second, Update parents the chest once to a nested child
 * of that object and disables its GoGoBob. From then on, each frame plays the run animation and
 * moves it 3 units per second along its local z.
 */
using UnityEngine;

public class bob_unosit_sunduk : MonoBehaviour
{
    #region Variables
    private Transform bob;
    public Transform sunduk;

    public GameObject pan1;
    public GameObject pan2;

    private float ojd1 = 1f;
    private bool zakreplenie;
    #endregion

    #region Start & Update
    private void Start()
    {
        pan1.SetActive(false);
        pan2.SetActive(false);
        bob = GameObject.Find("AngryBob(Clone)").transform;
        bob.GetComponent<Animator>().SetBool("nesetYascik", true);
    }

    private void Update()
    {
        ojd1 -= Time.deltaTime;
        if (ojd1 < 0f)
        {
            if (!zakreplenie)
            {
                sunduk.parent = bob.GetChild(3).GetChild(0).GetChild(0).GetChild(0);
                bob.GetComponent<GoGoBob>().enabled = false;
                zakreplenie = true;
            }
            bob.GetComponent<Animator>().SetFloat("beg", 1);
            bob.Translate(0f, 0f, 3f * Time.deltaTime);
        }
    }
    #endregion
}
