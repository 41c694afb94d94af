/*
 * Caches the Main Camera's AudioSource, which must exist. Each Udar call then plays a hit sound at
 * volume 0.6 and the pil particles, and spawns a random stone with random spin.
 */
using UnityEngine;

public class shupaltse_biet : MonoBehaviour {
    public ParticleSystem pil;
    public Transform[] kamni;
    AudioSource aud;
    public AudioClip udarr;

    void Start () {
        aud = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
	}
	
	public void Udar () {
        aud.PlayOneShot(udarr,0.6f);
        pil.Play();
        // Casting Random.Range(0, 3.99f) to int gives 0 to 3, so kamni needs at least four
        // entries; the integer Range(6, 15) yields a height from 6 to 14.
        Transform newPrefab = Instantiate(kamni[(int)Random.Range(0, 3.99f)], new Vector3(Random.Range(89.7f,98.5f), Random.Range(6,15), 1.2f), Quaternion.identity);
        newPrefab.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-60, 60), Random.Range(-60, 60), Random.Range(-60, 60)));
    }
}
