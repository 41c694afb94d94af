/*
 * Moves a projectile along its local -x at 6 units per second and turns physics on after 0.37
 * seconds. Any collision makes it kinematic and destroys it 0.1 seconds later.
 */
using UnityEngine;

public class guseneca_plevok : MonoBehaviour
{
    private float vklProverku = 0.37f;

    void Update()
    {
        if (vklProverku > 0)
        {
            vklProverku -= Time.deltaTime;
        }
        else
        {
            GetComponent<Rigidbody>().isKinematic = false;
            vklProverku = 10;
        }

        transform.Translate(-6f * Time.deltaTime, 0f, 0f);
    }

    private void OnCollisionEnter(Collision other)
    {
        Destroy(gameObject, 0.1f);
        GetComponent<Rigidbody>().isKinematic = true;
    }
}
