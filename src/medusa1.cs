/*
 * Pushes this object along its local −z axis at the Animator's "speed" parameter times iSpeed.
 * When destr is non-zero, it also schedules the object's removal after destr seconds.
 */
using UnityEngine;

public class medusa1 : MonoBehaviour {
    Animator medAnim;
    public int destr;
    public float iSpeed = 2;

	void Start ()
    {
        medAnim = transform.GetChild(0).GetComponent<Animator>();
        if (destr != 0)
        {
            Destroy(gameObject, destr);
        }
    }

	void Update ()
    {
        // Reading the animator parameter each frame lets the movement follow the animation,
        // stopping when the parameter is zero.
        transform.Translate(0, 0, -medAnim.GetFloat("speed") * iSpeed * Time.deltaTime);
	}
}
