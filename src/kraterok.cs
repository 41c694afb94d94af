/*
 * Waits beforeStart seconds, then spawns a copy of the pula prefab at its own position every
 * chastota seconds. When vverh is set, each copy is launched along this object's up axis with
 * forceShot and removed after 2.5 seconds. Otherwise the copy is left where it spawned and removed
 * after 1.5 seconds.
 */
using UnityEngine;

public class kraterok : MonoBehaviour {
    public float beforeStart;
    /// <summary>
    /// Starts at 3, so the first shot comes three seconds after the delay ends, whatever chastota
    /// is.
    /// </summary>
    float timeToPiu = 3;

    public float forceShot = 880;
    public bool vverh = true;
    public float chastota = 3;
    public Transform pula;

	void Start () {
	
	}

	void Update () {
        if (beforeStart < 0)
        {
            timeToPiu -= Time.deltaTime;
            if (timeToPiu < 0)
            {
                timeToPiu = chastota;
                Transform newPrefab = Instantiate(pula, transform.position, Quaternion.identity);
                if (vverh == true)
                {
                    // AddForce uses the default Force mode, applied in this one frame, so the
                    // launch height depends on forceShot and the projectile's mass.
                    newPrefab.GetComponent<Rigidbody>().AddForce(transform.up * forceShot);
                    Destroy(newPrefab.gameObject, 2.5f);
                }
                else
                {
                    Destroy(newPrefab.gameObject, 1.5f);
                }
            }
        }
        else
        {
            beforeStart -= Time.deltaTime;
        }
	}
}
