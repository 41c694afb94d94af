/*
 * Runs a sphere spawn sequence without a flight: after 0.2 s, boom is shown every frame and sphera
 * grows to 0.68 at 8 per second, taking about 0.085 s, and polet hides after 1 more second. Three
 * seconds after the delay sphera gets physics; 2 seconds later boom hides and the component
 * disables itself.
 */
using UnityEngine;

public class SpawnSphera_blue : MonoBehaviour {
  private Transform boom;
  private Transform polet;
  private Transform sphera;
  private float scalee;
  private bool zapusk;
  [Space(10)]
  private float timer0 = 0.2f;

  private float timer1 = 1f;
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
    if (timer0 > 0) {
      timer0 -= Time.deltaTime;
    }
    else {
      timer1 -= Time.deltaTime;
      scalee = Mathf.MoveTowards(scalee, 0.68f, 8 * Time.deltaTime);
      sphera.localScale = new Vector3(scalee, scalee, scalee);
      timer3 -= Time.deltaTime;

      boom.gameObject.SetActive(true);
      if (timer1 < 0) {
        polet.gameObject.SetActive(false);
      }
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
