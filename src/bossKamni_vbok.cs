/*
 * When something tagged riba_zubi collides, this pushes it through its Rigidbody upward and toward
 * negative z.
 */
using UnityEngine;

public class bossKamni_vbok : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "riba_zubi")
        {
            collision.transform.GetComponent<Rigidbody>().AddForce(new Vector3(0, 600, -600));
        }
    }
}
