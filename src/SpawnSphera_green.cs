/*
 * Follows the red spawner's sequence with a faster flight: polet moves to boom at 10 units per
 * second, sphera grows to 0.68 once polet is within 0.1 and gets physics 3 seconds later, and boom
 * hides 2 seconds after that before the component disables itself. Unlike the red spawner, it
 * neither zeroes the level timer nor calls rotation.
 */
using UnityEngine;

public class SpawnSphera_green : MonoBehaviour {
  private Transform boom;
  private Transform polet;
  private Transform sphera;
  private float scalee;
  private bool zapusk;

  [Space(10)]
  private float timer1 = 0.7f;

  private float timer2 = 1f;
  private float timer3 = 3f;
  private float timer4 = 2f;

  // Use this for initialization
  private void Start() {
    zapusk = true;
    boom = transform.GetChild(0);
    polet = transform.GetChild(1);
    sphera = transform.GetChild(2);
  }

  // Update is called once per frame
  private void Update() {
    if (Vector3.Distance(boom.position, polet.position) > 0.1f) {
      polet.position = Vector3.MoveTowards(polet.position, boom.position, 10 * Time.deltaTime);
    }
    else {
      timer1 -= Time.deltaTime;
      scalee = Mathf.MoveTowards(scalee, 0.68f, 2 * Time.deltaTime);
      sphera.localScale = new Vector3(scalee, scalee, scalee);
      timer3 -= Time.deltaTime;
      if (timer1 < 0) {
        polet.gameObject.SetActive(false);
      }
    }
    // boom appears once polet is within 0.5, slightly before arrival.
    if (Vector3.Distance(boom.position, polet.position) < 0.5f) {
      boom.gameObject.SetActive(true);
    }
    if (timer3 < 0) {
      sphera.GetComponent<Rigidbody>().isKinematic = false;
      if (zapusk) {
        print("gogogo");
        zapusk = false;
      }
      timer4 -= Time.deltaTime;
      if (timer4 < 0) {
        boom.gameObject.SetActive(false);
        enabled = false;
      }
    }
  }
}
